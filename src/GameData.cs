/// <summary>
/// One game as the level data file describes it.
/// </summary>
public class GameData
{
	private int id;
	private int puzzle_id;
	private int minimum_steps_count;
	private string room_name;

	public GameData(int _id, int _puzzle_id, int _minimum_steps_count, string _room_name)
	{
		id = _id;
		puzzle_id = _puzzle_id;
		minimum_steps_count = _minimum_steps_count;
		room_name = _room_name;
	}
	public int ID { get { return id; } }
	public int PuzzleID { get { return puzzle_id; } }
	public int MinimumStepsCount { get { return minimum_steps_count; } }
	public string RoomName { get { return room_name; } }
}
