/*
 * Event data carrying a MenuMode value, fixed at construction and read through Mode.
 */
using System;

namespace Menu
{
	public class MenuModeChangeEventArgs : EventArgs
	{
		private MenuMode menu_mode;
		public MenuModeChangeEventArgs(MenuMode _menu_mode)
		{
			menu_mode = _menu_mode;
		}
		public MenuMode Mode
		{
			get { return menu_mode; }
		}
	}
}
