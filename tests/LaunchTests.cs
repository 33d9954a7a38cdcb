/*
 * Checks what a first launch saves and shows, what a later launch reaches, and that a game's saved
 * figures read back through DataReader.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void FirstLaunchSeedsTheSaveAndOpensTheTutorial_LaterLaunchesOpenTheMenu()
	{
		Play.FirstLaunch();
		Assert.Equal("HowToPlay", Engine.scene);
		Assert.NotEqual(0, PlayerPrefs.GetInt(GlobalParameters.PlayerPrefsKeys[PlayerPrefsKey.PLAYERPREFS_NAME]));
		Assert.True(GlobalParameters.SoundState);
		// Game 1 starts unlocked and game 2 locked.
		Assert.Equal(1, GlobalParameters.GetGameDataDynamic(1).UnlockValue);
		Assert.Equal(0, GlobalParameters.GetGameDataDynamic(2).UnlockValue);
		Assert.Equal(998, GlobalParameters.GetGameDataDynamic(105).BestSteps);
		Assert.Equal(105, GlobalParameters.GetGameData(105).PuzzleID);
		Assert.Equal("Room 7", GlobalParameters.GetGameData(105).RoomName);

		Play.Scene("Load", 1f);
		Assert.Equal("Load", Engine.scene);
		// With the save now seeded, the Load scene ends in the menu rather than the tutorial.
		Engine.Run(9f);
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void SavedFiguresOfAGameReadBackAsWritten()
	{
		Engine.Reset();
		DataReader.SetGameDataDynamic(new GameDataDynamic(id: 7, highscore_steps: 12, best_coins: 3, unlock_value: 1, game_count: 4));
		GameDataDynamic read = DataReader.GetGameDataDynamic(7);
		Assert.Equal((7, 12, 3, 1, 4), (read.ID, read.BestSteps, read.BestCoins, read.UnlockValue, read.GameCount));
		// A game that was never saved reads back zero best steps.
		Assert.Equal(0, DataReader.GetGameDataDynamic(8).BestSteps);
	}
}
