/*
 * Drives the loading scene. When no marker is stored yet, it seeds saved progress for 105 levels
 * and picks the tutorial instead of the menu. It fades the black screen in, starts the next scene
 * loading in the background, and reads all level data into GlobalParameters a few records per
 * frame. Update leaves the scene once the minimum wait has passed, loading has started and the
 * data is ready; it then fades to black and activates the preloaded scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadController : MonoBehaviour
{
	// Обьект для асинхронной загрузки уровня сцены
	private AsyncOperation sceneLoader;
	// записывается следующая сцена для загрузки
	private LevelNameKey NextToLoadSceneName;
	// Таймер, для ожидания начала загрузки той или иной сцены
	private float loadTimer;
	// Если GlobalParameters инициализированы
	private bool isGlobalParametersInitialized;
	// Если выход из сцены ещё не начат
	private bool isLoading;
	/// <summary>
	/// Minimum seconds the loading scene stays up, counted from Start by loadTimer.
	/// </summary>
	public float loadTimerLimit;
	// Скорость открытия черного экрана
	public float screenOpenSpeed;
	// Скорость закрытия черного экрана
	public float screenCloseSpeed;
	// Черный экран
	public SpriteRenderer blackScreen;
	/// <summary>
	/// Выполняется при инициализации
	/// </summary>
	void Start()
	{
		sceneLoader = null;
		loadTimer = 0f;
		isGlobalParametersInitialized = false;
		isLoading = true;
		NextToLoadSceneName = LevelNameKey.MENU;
		// GetInt returns 0 for a missing key, so this seeding runs until the marker is written
		// below. Records get ids 1 to 105, with only id 1 unlocked, highscore_steps 998 and no
		// coins.
		if (PlayerPrefs.GetInt(GlobalParameters.PlayerPrefsKeys[PlayerPrefsKey.PLAYERPREFS_NAME]) == 0)
		{
			for (byte i = 0; i < 105; i++)
			{
				int _game_unlock_value = 0;
				if (i == 0)
				{
					_game_unlock_value = 1;
				}
				GameDataDynamic _game_data_dynamic = new GameDataDynamic(
					id: (i + 1),
					highscore_steps: 998,
					best_coins: 0,
					unlock_value: _game_unlock_value
				);
				DataReader.SetGameDataDynamic(_game_data_dynamic);
			}
			PlayerPrefs.SetInt(GlobalParameters.PlayerPrefsKeys[PlayerPrefsKey.SETTINGS_SFX], 1);
			PlayerPrefs.SetInt(GlobalParameters.PlayerPrefsKeys[PlayerPrefsKey.SETTINGS_MUSIC], 1);
			PlayerPrefs.SetInt(GlobalParameters.PlayerPrefsKeys[PlayerPrefsKey.PLAYERPREFS_NAME], 22);
			NextToLoadSceneName = LevelNameKey.HOW_TO_PLAY;
		}
		StartCoroutine(LoadScene());
	}
	/// <summary>
	/// Выполняется каждый кадр
	/// </summary>
	void Update()
	{
		loadTimer += Time.deltaTime;
		// LoadingProgress is above 0 only once sceneLoader exists. isLoading ensures ExitScene
		// starts just once.
		if (isLoading && (loadTimer > loadTimerLimit) && (LoadingProgress > 0.0f) && isGlobalParametersInitialized)
		{
			isLoading = false;
			StartCoroutine(ExitScene());
		}
	}

	/// <summary>
	/// Загружает необходимую сцену
	/// </summary>
	private IEnumerator LoadScene()
	{
		Color black_screen_color = blackScreen.color;
		while (blackScreen.color.a > 0.01f)
		{
			black_screen_color = blackScreen.color;
			black_screen_color.a = Mathf.Lerp(black_screen_color.a, 0, Time.deltaTime * screenOpenSpeed);
			blackScreen.color = black_screen_color;
			yield return new WaitForEndOfFrame();
		}
		black_screen_color.a = 0;
		blackScreen.color = black_screen_color;
		// The load starts only after the fade-in. Activation is held so the scene loads in the
		// background until ExitScene releases it.
		sceneLoader = SceneManager.LoadSceneAsync(GlobalParameters.LevelNames[NextToLoadSceneName]);
		sceneLoader.allowSceneActivation = false;
		StartCoroutine(InitializeGlobalParameters());
	}

	private IEnumerator InitializeGlobalParameters()
	{
		int loop_counter = 0;
		GameData[] _game_data = new GameData[105];
		GameDataDynamic[] _game_data_dynamic = new GameDataDynamic[105];
		for (int i = 0; i < 105; i++)
		{
			loop_counter++;
			_game_data[i] = DataReader.GetGameData(i + 1);
			_game_data_dynamic[i] = DataReader.GetGameDataDynamic(i + 1);
			// Yields once every 10 records, so the 105 reads span 11 frames: 10 full batches, then
			// 5 reads with no yield.
			if (loop_counter == 10)
			{
				loop_counter = 0;
				yield return new WaitForEndOfFrame();
			}
		}
		GameLanguage _language = DataReader.GetLanguage(LanguageKey.English);
		GlobalParameters.Initialize(_language, _game_data, _game_data_dynamic);
		isGlobalParametersInitialized = true;
	}

	/// <summary>
	/// Выходит из текущей сцены
	/// </summary>
	private IEnumerator ExitScene()
	{
		Color black_screen_color = blackScreen.color;
		while (blackScreen.color.a < 0.99f)
		{
			black_screen_color = blackScreen.color;
			black_screen_color.a = Mathf.Lerp(black_screen_color.a, 1, Time.deltaTime * screenCloseSpeed);
			blackScreen.color = black_screen_color;
			yield return new WaitForEndOfFrame();
		}
		black_screen_color.a = 1;
		blackScreen.color = black_screen_color;
		yield return new WaitForEndOfFrame();
		sceneLoader.allowSceneActivation = true; //Активирует загруженную сцену
	}

	public float LoadingProgress
	{
		get
		{
			if (sceneLoader == null) return 0f;
			return sceneLoader.progress;
		}
	}
}
