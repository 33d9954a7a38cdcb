namespace Menu
{
	public enum Sound
	{
		THEME, MOVE_STONE
	}
}
