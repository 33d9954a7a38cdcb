/*
 * A clickable 3D button. While it is active, a mouse click raises buttonClick. StartMoveAction
 * sinks it 0.1 units, pauses the stone move sounds, raises it back and then raises loadLevel.
 * Initialize must supply the sound controller before a press. Enable must run first so that
 * lerp_speed is nonzero and clicks register.
 */
using UnityEngine;
using System;
using System.Collections;

namespace HowToPlay
{
	public class Button3D : MonoBehaviour
	{
		public bool b_active;
		private float lerp_speed;
		public event EventHandler<EventArgs> buttonClick;
		public event EventHandler<EventArgs> loadLevel;
		private SoundController sound_controller;
		public void Initialize(SoundController _sound_controller)
		{
			sound_controller = _sound_controller;
		}

		public void Enable()
		{
			b_active = true;
			lerp_speed = 50f;
		}

		public void StartMoveAction()
		{
			StartCoroutine(MoveAction());
		}

		private IEnumerator MoveAction()
		{
			// Clicks stay blocked for the whole press and come back only after the button has
			// returned to its start position.
			b_active = false;
			Vector3 start_pos = transform.position;
			Vector3 target_pos = new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z);
			// Unity's Vector3 inequality allows tiny differences, so each Lerp step closes part of
			// the gap and the loop ends.
			while (transform.position != target_pos)
			{
				transform.position = Vector3.Lerp(transform.position, target_pos, Time.deltaTime*lerp_speed);
				yield return new WaitForEndOfFrame();
			}
			sound_controller.PauseStoneMoveSound();
			while (transform.position != start_pos)
			{
				transform.position = Vector3.Lerp(transform.position, start_pos, Time.deltaTime*lerp_speed);
				yield return new WaitForEndOfFrame();
			}
			b_active = true;
			if (loadLevel != null) loadLevel(this, EventArgs.Empty);
		}

		void OnMouseDown()
		{
			if (!b_active) return;
			if (buttonClick != null) buttonClick(this, EventArgs.Empty);
		}
	}
}
