/*
 * Event data carrying the InputKey of the button that raised eventInput.
 */
using System;

namespace Menu
{
	public class InputEventArgs : EventArgs
	{
		private InputKey input_state;
		public InputEventArgs(InputKey _input_state)
		{
			input_state = _input_state;
		}
		public InputKey KEY
		{
			get { return input_state; }
		}
	}
}
