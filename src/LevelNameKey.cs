public enum LevelNameKey
{
	MENU, HOW_TO_PLAY, GAME_SCENE, EXIT
}
