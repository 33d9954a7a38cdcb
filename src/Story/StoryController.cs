/*
 * Plays a scripted intro and then loads the game scene. The camera rig starts at the first stored
 * position while the black overlay fades out. The rig then glides through each remaining position,
 * pausing before each move, and the overlay fades back to black before the scene changes. When the
 * rig enters a trigger, a second coroutine slides both stones to their targets, starts their dust
 * and swaps the stone sounds. It then cross-fades each logo into its shine sprite.
 */
using UnityEngine;
using System.Collections;
using HowToPlay;

namespace Story
{
	public class StoryController : MonoBehaviour
	{
		public SoundController sound_controller;
		public Transform camera_spin;
		public GameObject red_stone,blue_stone;
		public SpriteRenderer camera_black_screen;
		public Vector3[] camera_positions;
		public Vector3 red_stone_pos,blue_stone_pos;
		public Vector3 red_stone_target_pos,blue_stone_target_pos;
		public float camera_delay_time,move_smooth_factor,color_smooth_factor;

		void Start()
		{
			camera_spin.position =camera_positions[0];
			// Registered before MoveCamera starts, so a trigger reached during the flight starts
			// MoveStones.
			camera_spin.GetComponent<Trigger>().AddEnter(OnCameraEnterTrigger);

			red_stone.transform.position = red_stone_pos;
			blue_stone.transform.position = blue_stone_pos;

			StartCoroutine(MoveCamera());
		}

		/// <summary>
		/// _range is the target alpha: 0 clears the overlay and 1 blacks it out. Each frame Lerp
		/// moves a share of the remaining gap, so at lerp_speed 2 and 60 fps about 3% is covered
		/// per frame. The loop stops within 0.01 of the target, then runs the callback.
		/// </summary>
		IEnumerator BlackScreenDoor(int _range,float lerp_speed,System.Action _next_action)
		{
			Color black_screen_color = camera_black_screen.color;
			while(Mathf.Abs(camera_black_screen.color.a-_range)>0.01f)
			{
				black_screen_color = camera_black_screen.color;
				black_screen_color.a = Mathf.Lerp(black_screen_color.a,_range,Time.deltaTime*lerp_speed);
				camera_black_screen.color = black_screen_color;
				yield return new WaitForEndOfFrame();
			}
			if(_next_action!=null)_next_action();
		}

		IEnumerator MoveCamera()
		{
			yield return new WaitForEndOfFrame();
			sound_controller.PlayStory();
			// Set and cleared by the fade callbacks; the final wait loop polls it.
			bool b_screen_is_opend = false;

			StartCoroutine(BlackScreenDoor(0,color_smooth_factor,()=>
			{
				b_screen_is_opend = true;
			}));

			for (int i=1; i<camera_positions.Length;i++)
			{
				yield return new WaitForSeconds(camera_delay_time);
				// Exact equality ends this loop because MoveTowards returns the target itself once
				// it is within one step.
				while(camera_spin.position != camera_positions[i])
				{
					camera_spin.position = Vector3.MoveTowards(camera_spin.position,camera_positions[i],move_smooth_factor*Time.deltaTime);
					yield return new WaitForEndOfFrame();
				}
			}

			yield return new WaitForSeconds(camera_delay_time);

			// Blacks out three times faster than the opening fade.
			StartCoroutine(BlackScreenDoor(1,color_smooth_factor*3,()=>
			{
					b_screen_is_opend = false;
			}));

			// Holds the scene change until the closing fade's callback clears the flag.
			while(b_screen_is_opend)
			{
				yield return new WaitForEndOfFrame();
			}
			sound_controller.PauseStory();
			yield return new WaitForEndOfFrame();
			Application.LoadLevel(GlobalParameters.LevelNames[LevelNameKey.GAME_SCENE]);
		}

		IEnumerator MoveStones()
		{
			yield return new WaitForEndOfFrame();
			sound_controller.PlayStoneMoveSound();

			// Runs until both stones arrive, each moving at 0.7 times the camera speed.
			while(red_stone.transform.position != red_stone_target_pos || blue_stone.transform.position != blue_stone_target_pos)
			{
				red_stone.transform.position = Vector3.MoveTowards(red_stone.transform.position,red_stone_target_pos, .7f*move_smooth_factor*Time.deltaTime);
				blue_stone.transform.position = Vector3.MoveTowards(blue_stone.transform.position,blue_stone_target_pos, .7f*move_smooth_factor*Time.deltaTime);
				yield return new WaitForEndOfFrame();
			}

			red_stone.transform.FindChild("DUST").GetComponent<ParticleSystem>().Play();
			blue_stone.transform.FindChild("DUST").GetComponent<ParticleSystem>().Play();
			yield return new WaitForEndOfFrame();
			sound_controller.PauseStoneMoveSound();
			sound_controller.PlayStoneStopSound();
			
			// Logo alpha drops by one per second and each shine takes one minus that value. Only
			// the red logo's alpha ends the loop.
			while(red_stone.transform.FindChild("LOGO").GetComponent<SpriteRenderer>().color.a>.05f)
			{
				Color temp_red_logo =red_stone.transform.FindChild("LOGO").GetComponent<SpriteRenderer>().color;
				Color temp_blue_logo =blue_stone.transform.FindChild("LOGO").GetComponent<SpriteRenderer>().color;
				Color temp_red_logo_shine =red_stone.transform.FindChild("LOGO_SHINE").GetComponent<SpriteRenderer>().color;
				Color temp_blue_logo_shine =blue_stone.transform.FindChild("LOGO_SHINE").GetComponent<SpriteRenderer>().color;
				temp_red_logo.a-=Time.deltaTime;
				temp_blue_logo.a-=Time.deltaTime;
				temp_red_logo_shine.a=1-temp_red_logo.a;
				temp_blue_logo_shine.a=1-temp_blue_logo.a;
				red_stone.transform.FindChild("LOGO").GetComponent<SpriteRenderer>().color = temp_red_logo;
				blue_stone.transform.FindChild("LOGO").GetComponent<SpriteRenderer>().color = temp_blue_logo;
				red_stone.transform.FindChild("LOGO_SHINE").GetComponent<SpriteRenderer>().color = temp_red_logo_shine;
				blue_stone.transform.FindChild("LOGO_SHINE").GetComponent<SpriteRenderer>().color = temp_blue_logo_shine;
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
		}

		/// <summary>
		/// Each trigger entry starts another MoveStones run.
		/// </summary>
		void OnCameraEnterTrigger(object _sender,TriggerEnterEventArgs _args)
		{
			StartCoroutine(MoveStones());
		}
	}
}
