namespace Menu
{
	/// <summary>
	/// A room and the snapshots of its games.
	/// </summary>
	public class RoomInfo
	{
		private int id;
		private string name;
		private GameInfo[] games;

		public RoomInfo(int _id, string _name, GameInfo[] _games)
		{
			id = _id;
			name = _name;
			games = _games;
		}
		public GameInfo[] Games { get { return games; } }
	}
}
