namespace Menu
{
	/// <summary>
	/// The keys of the menu's and the exit scene's buttons.
	/// </summary>
	public enum InputKey
	{
		SHUT_DOWN, SOUND_ON, SOUND_OFF, TO_INFO, TO_GAMES, RATE, LEADERBOARD, FACEBOOK, NEXT, PREVIOUS, MENU, EXIT, SHARE
	}
}
