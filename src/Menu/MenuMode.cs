namespace Menu
{
	public enum MenuMode : byte
	{
		GAME, INFO, TRANSIT
	}
}
