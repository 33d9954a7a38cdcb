using UnityEngine;

namespace Menu
{
	public class SoundController : MonoBehaviour
	{
		/// <summary>
		/// One source for each Sound, in its order.
		/// </summary>
		public AudioSource[] sounds;

		public void Switch(bool _sound_on)
		{
			foreach (AudioSource source in sounds)
			{
				source.mute = !_sound_on;
			}
		}

		public void Play(Sound _sound)
		{
			sounds[(int)_sound].Play();
		}

		public void Pause(Sound _sound)
		{
			sounds[(int)_sound].Pause();
		}
	}
}
