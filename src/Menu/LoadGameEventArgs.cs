/*
 * Event data carrying the id of a game to load, fixed at construction.
 */
using UnityEngine;
using System;

namespace Menu
{
	public class LoadGameEventArgs : EventArgs
	{
		private int game_id;

		public LoadGameEventArgs(int _game_id)
		{
			game_id = _game_id;
		}
		public int GameID
		{
			get { return game_id; }
		}
	}
}
