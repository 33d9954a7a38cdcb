using UnityEngine;
using System;
using System.Collections;
using Menu;

namespace Exit
{
	public class Button3D : MonoBehaviour
	{
		public InputKey button_key;
		public bool b_active;
		private float lerp_speed;
		public event EventHandler<EventArgs> clickButton;
		public event EventHandler<InputEventArgs> eventInput;

		public void Enable()
		{
			b_active = true;
			lerp_speed = 50f;
		}

		public void StartMoveAction(SoundController _sound_controller)
		{
			StartCoroutine(MoveAction(_sound_controller));
		}

		/// <summary>
		/// Presses the stone down and back, then passes its key on and takes clicks again.
		/// </summary>
		private IEnumerator MoveAction(SoundController _sound_controller)
		{
			b_active = false;
			_sound_controller.Play(Sound.MOVE_STONE);
			Vector3 start_pos = transform.position;
			Vector3 target_pos = new Vector3(start_pos.x, start_pos.y - 0.1f, start_pos.z);
			foreach (Vector3 position in new Vector3[] { target_pos, start_pos })
			{
				while (transform.position != position)
				{
					transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime*lerp_speed);
					yield return new WaitForEndOfFrame();
				}
			}
			_sound_controller.Pause(Sound.MOVE_STONE);
			b_active = true;
			if (eventInput != null) eventInput(this, new InputEventArgs(button_key));
		}

		void OnMouseDown()
		{
			if (!b_active) return;
			if (clickButton != null) clickButton(this, EventArgs.Empty);
		}
	}
}
