using UnityEngine;
using System;

namespace Menu
{
	/// <summary>
	/// The menu's buttons. Their keys are passed on only while input is enabled.
	/// </summary>
	public class InputController : MonoBehaviour
	{
		public AButton3D[] buttons;
		public event EventHandler<InputEventArgs> eventInput;
		private bool b_enabled;

		public void Initialize()
		{
			foreach (AButton3D button in buttons)
			{
				button.eventInput += HandleButtonInput;
			}
		}

		public void Enable()
		{
			b_enabled = true;
		}

		public void Disable()
		{
			b_enabled = false;
		}

		public void SetButtonsInitalStates(SoundController _sound_controller, bool _sound_on)
		{
			foreach (AButton3D button in buttons)
			{
				button.SetActive(_sound_controller);
			}
			ShowSoundButton(_sound_on);
		}

		/// <summary>
		/// SOUND_ON shows while sound is on and SOUND_OFF while it is off.
		/// </summary>
		void ShowSoundButton(bool _sound_on)
		{
			foreach (AButton3D button in buttons)
			{
				if (button.button_key == InputKey.SOUND_ON) button.gameObject.SetActive(_sound_on);
				if (button.button_key == InputKey.SOUND_OFF) button.gameObject.SetActive(!_sound_on);
			}
		}

		void HandleButtonInput(object _sender, InputEventArgs _args)
		{
			if (!b_enabled) return;
			// Each sound key names the state it switches away from, so the other button shows next.
			if (_args.KEY == InputKey.SOUND_ON || _args.KEY == InputKey.SOUND_OFF)
				ShowSoundButton(_args.KEY == InputKey.SOUND_OFF);
			if (eventInput != null)
				eventInput(this, _args);
		}
	}
}
