/*
 * Menu button. Activating it gives its stone active_material and makes the stone's child sprite
 * fully opaque. A press plays a move sound, spawns a dust prefab, vibrates the device and slides
 * the button 0.2 units along +Z while blending active_material between min_material and
 * max_material. Both the slide and the blend follow randomCurve, and the end of the movement is
 * then reported.
 */
using UnityEngine;
using System.Collections;

namespace Menu
{
	public class GamesBoardButton3D : AButton3D
	{
		public Material active_material;
		public Material min_material;
		public Material max_material;
		public ScaledCurve randomCurve;

		public override void SetActive(SoundController _sound_controller)
		{
			sound_controller = _sound_controller;
			b_active = true;
			lerp_speed = 0.5f;
			MeshRenderer stone_mesh_renderer = stone.GetComponent<MeshRenderer>();
			SpriteRenderer stone_sprite_renderer = stone.GetComponentInChildren<SpriteRenderer>();
			stone_mesh_renderer.material = active_material;
			Color _stone_sprite_color = stone_sprite_renderer.color;
			_stone_sprite_color.a = 1;
			stone_sprite_renderer.color = _stone_sprite_color;
		}

		protected override IEnumerator MoveAction()
		{
			b_active = false;
			float timeStart = Time.time;
			float alfaFactor = 0f;
			sound_controller.Play(Sound.MOVE_STONE);
			yield return new WaitForEndOfFrame();
			Vector3 target_pos = new Vector3(transform.position.x, transform.position.y,
				transform.position.z + 0.2f);
			Vector3 start_pos = new Vector3(transform.position.x, transform.position.y,
				transform.position.z);
			GameObject dust = Instantiate(Resources.Load("Prefabs/StoneDust", typeof(GameObject)), stone.position, Quaternion.identity) as GameObject;
			Handheld.Vibrate();
			// Ends once the curve, sampled at elapsed time divided by randomCurve.scale and
			// clamped, reaches 1. With the default linear curve and scale 1 this takes one second.
			while (alfaFactor < 1f)
			{
				alfaFactor = Mathf.Clamp(randomCurve.curve.Evaluate((Time.time - timeStart) / randomCurve.scale), 0f, 1f);
				active_material.Lerp(min_material, max_material, alfaFactor);
				transform.position = Vector3.Lerp(
					start_pos, target_pos, alfaFactor);
				yield return new WaitForEndOfFrame();
			}
			StoneMovementOver();
		}
	}
}
