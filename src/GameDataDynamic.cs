/// <summary>
/// One game's saved figures: best steps, best coins, whether it is unlocked and how often it was played.
/// </summary>
public class GameDataDynamic
{
	private int game_id;
	private int best_steps;
	private int best_coins_count;
	private int unlock;
	private int game_count;

	public GameDataDynamic(int id, int highscore_steps, int best_coins, int unlock_value, int game_count = 0)
	{
		game_id = id;
		best_steps = highscore_steps;
		best_coins_count = best_coins;
		unlock = unlock_value;
		this.game_count = game_count;
	}
	public int ID { get { return game_id; } }
	public int BestSteps { get { return best_steps; } }
	public int BestCoins { get { return best_coins_count; } }
	public int UnlockValue { get { return unlock; } }
	public int GameCount { get { return game_count; } }
}
