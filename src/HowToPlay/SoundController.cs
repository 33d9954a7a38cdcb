/*
 * Groups the tutorial's audio: one story track plus arrays of stone-move and stone-stop sources.
 * Each array method plays or pauses every source in its array together, and an empty array does
 * nothing.
 */
using UnityEngine;

namespace HowToPlay
{
	public class SoundController : MonoBehaviour
	{
		public AudioSource story_sound;
		public AudioSource[] stone_move_sound;
		public AudioSource[] stone_stop_sound;

		public void PlayStory()
		{
			story_sound.Play();
		}

		public void PauseStory()
		{
			story_sound.Pause();
		}

		public void PlayStoneMoveSound()
		{
			foreach (AudioSource source in stone_move_sound)
			{
				source.Play();
			}
		}

		public void PauseStoneMoveSound()
		{
			foreach (AudioSource source in stone_move_sound)
			{
				source.Pause();
			}
		}

		public void PlayStoneStopSound()
		{
			foreach (AudioSource source in stone_stop_sound)
			{
				source.Play();
			}
		}
	}
}
