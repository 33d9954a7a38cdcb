/*
 * Read-only record of one game's stats, set once in the constructor and exposed through getters:
 * ids, best steps and coins, play count and minimal steps.
 */
using UnityEngine;

namespace Menu
{
	public class GameInfo
	{
		private int id;
		private int puzzle_id;
		private int best_steps;
		private int best_coins;
		private int game_count;
		private int minimal_steps;

		public GameInfo(int _id,int _puzzle_id,int _best_steps,int _best_coins,int _game_count,int _minimal_steps)
		{
			id = _id;
			puzzle_id = _puzzle_id;
			best_steps = _best_steps;
			best_coins = _best_coins;
			game_count = _game_count;
			minimal_steps = _minimal_steps;
		}
		public int GameID{ get { return id; } }
		public int PuzzleID { get { return puzzle_id; } }
		public int BestSteps { get { return best_steps; } }
		public int BestCoins { get { return best_coins; } }
		/// <summary>
		/// Returns the value passed as _game_count.
		/// </summary>
		public int NumberOfGamePlayed { get { return game_count; } }
		public int MinimalSteps { get { return minimal_steps; } }

	}
}
