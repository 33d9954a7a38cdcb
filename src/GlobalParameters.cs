using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The state every scene shares: scene names, save keys, the games read at launch and the player's
/// current choices.
/// </summary>
public static class GlobalParameters
{
	public static readonly Dictionary<LevelNameKey, string> LevelNames = new Dictionary<LevelNameKey, string>
	{
		{ LevelNameKey.MENU, "Menu" },
		{ LevelNameKey.HOW_TO_PLAY, "HowToPlay" },
		{ LevelNameKey.GAME_SCENE, "Game" },
		{ LevelNameKey.EXIT, "Exit" }
	};
	public static readonly Dictionary<PlayerPrefsKey, string> PlayerPrefsKeys = new Dictionary<PlayerPrefsKey, string>
	{
		{ PlayerPrefsKey.PLAYERPREFS_NAME, "playerprefs_name" },
		{ PlayerPrefsKey.SETTINGS_SFX, "settings_sfx" },
		{ PlayerPrefsKey.SETTINGS_MUSIC, "settings_music" }
	};
	public const string LeaderboardId = "total_coins";
	public const string GooglePlayLink = "market://details?id=com.example.puzzle";
	public const string FacebookLink = "https://www.facebook.com/";
	public static int CurrentRoom = 1;
	public static int NextToLoadGame;
	private static GameLanguage language;
	private static GameData[] game_data;
	private static GameDataDynamic[] game_data_dynamic;

	public static void Initialize(GameLanguage _language, GameData[] _game_data, GameDataDynamic[] _game_data_dynamic)
	{
		language = _language;
		game_data = _game_data;
		game_data_dynamic = _game_data_dynamic;
	}

	/// <summary>
	/// Ids start at 1.
	/// </summary>
	public static GameData GetGameData(int _id)
	{
		return game_data[_id - 1];
	}

	public static GameDataDynamic GetGameDataDynamic(int _id)
	{
		return game_data_dynamic[_id - 1];
	}

	public static int TotalCoins
	{
		get
		{
			int _total = 0;
			foreach (GameDataDynamic _game in game_data_dynamic)
			{
				_total += _game.BestCoins;
			}
			return _total;
		}
	}

	/// <summary>
	/// Sound and music are switched together; 1 in the save is on.
	/// </summary>
	public static bool SoundState
	{
		get { return PlayerPrefs.GetInt(PlayerPrefsKeys[PlayerPrefsKey.SETTINGS_SFX]) == 1; }
		set
		{
			PlayerPrefs.SetInt(PlayerPrefsKeys[PlayerPrefsKey.SETTINGS_SFX], value ? 1 : 0);
			PlayerPrefs.SetInt(PlayerPrefsKeys[PlayerPrefsKey.SETTINGS_MUSIC], value ? 1 : 0);
		}
	}
}
