using UnityEngine;

/// <summary>
/// Reads the level data file (Resources/GameData: one game a line, "id;puzzle id;minimum steps;room
/// name") and keeps each game's saved figures in PlayerPrefs.
/// </summary>
public static class DataReader
{
	private static string[] game_lines;

	public static GameData GetGameData(int _id)
	{
		if (game_lines == null)
		{
			TextAsset _data = (TextAsset)Resources.Load("GameData", typeof(TextAsset));
			game_lines = _data.text.Split('\n');
		}
		string[] _fields = game_lines[_id - 1].Split(';');
		return new GameData(int.Parse(_fields[0]), int.Parse(_fields[1]), int.Parse(_fields[2]), _fields[3].Trim());
	}

	public static void SetGameDataDynamic(GameDataDynamic _game_data_dynamic)
	{
		int _id = _game_data_dynamic.ID;
		PlayerPrefs.SetInt(Key(_id, "best_steps"), _game_data_dynamic.BestSteps);
		PlayerPrefs.SetInt(Key(_id, "best_coins"), _game_data_dynamic.BestCoins);
		PlayerPrefs.SetInt(Key(_id, "unlock"), _game_data_dynamic.UnlockValue);
		PlayerPrefs.SetInt(Key(_id, "game_count"), _game_data_dynamic.GameCount);
	}

	public static GameDataDynamic GetGameDataDynamic(int _id)
	{
		return new GameDataDynamic(
			id: _id,
			highscore_steps: PlayerPrefs.GetInt(Key(_id, "best_steps")),
			best_coins: PlayerPrefs.GetInt(Key(_id, "best_coins")),
			unlock_value: PlayerPrefs.GetInt(Key(_id, "unlock")),
			game_count: PlayerPrefs.GetInt(Key(_id, "game_count"))
		);
	}

	public static GameLanguage GetLanguage(LanguageKey _language_key)
	{
		return new GameLanguage(_language_key);
	}

	private static string Key(int _id, string _field)
	{
		return "game_" + _id + "_" + _field;
	}
}
