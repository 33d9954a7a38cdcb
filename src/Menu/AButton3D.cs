/*
 * Base for 3D menu buttons. A mouse click while b_active raises eventInput carrying button_key,
 * and StartMoveAction runs the subclass's press animation. Subclasses call StoneMovementOver when
 * that animation ends to raise eventStopMoving. SetActive is where subclasses receive the sound
 * controller and enable clicks.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Menu
{
	public abstract class AButton3D : MonoBehaviour
	{
		public Transform stone;
		protected SoundController sound_controller;
		public InputKey button_key;
		protected float lerp_speed;
		protected bool b_active;
		public event EventHandler<InputEventArgs> eventInput;
		public event EventHandler<EventArgs> eventStopMoving;
		public abstract void SetActive(SoundController _sound_controller);
		public void StartMoveAction()
		{
			StartCoroutine(MoveAction());
		}
		protected abstract IEnumerator MoveAction();
		protected void StoneMovementOver()
		{
			if (eventStopMoving != null)
				eventStopMoving(this, EventArgs.Empty);
		}
		void OnMouseDown()
		{
			if (!b_active) return;
			if (eventInput != null)
				eventInput(this, new InputEventArgs(button_key));
		}
	}
}
