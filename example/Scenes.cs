// Builds each scene of the game by name from code, with only the objects, tags and field values that
// its controllers look up; in Unity they come from the scene files.
using System.Linq;
using UnityEngine;
using Menu;

public static class Scenes
{
	static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
	static readonly Vector3 camera_up = new Vector3(0f, 10f, -10f);
	static readonly Material stone_min = new Material { color = new Color(0.3f, 0.3f, 0.3f) };
	static readonly Material stone_max = new Material { color = new Color(1f, 1f, 1f) };
	static readonly InputKey[] menu_keys = { InputKey.NEXT, InputKey.PREVIOUS, InputKey.TO_INFO, InputKey.TO_GAMES, InputKey.SOUND_ON,
		InputKey.SOUND_OFF, InputKey.SHUT_DOWN, InputKey.RATE, InputKey.LEADERBOARD, InputKey.FACEBOOK };
	static readonly InputKey[] exit_keys = { InputKey.MENU, InputKey.RATE, InputKey.EXIT, InputKey.SHARE, InputKey.LEADERBOARD };
	static readonly string[] figures = { "BEST_STEPS", "MINIMAL_STEPS", "BEST_COINS", "GAMES_PLAYED" };

	/// <summary>The game scene is not part of this code, so it and any other name stay empty.</summary>
	public static void Build(string _name)
	{
		switch (_name)
		{
			case "Load": BuildLoad(); break;
			case "HowToPlay": BuildHowToPlay(); break;
			case "Story": BuildStory(); break;
			case "Menu": BuildMenu(); break;
			case "Exit": BuildExit(); break;
		}
	}

	static void BuildLoad()
	{
		LoadController load = Add<LoadController>("LoadController");
		load.blackScreen = BlackScreen();
		load.loadTimerLimit = 2f;
		load.screenOpenSpeed = 3f;
		load.screenCloseSpeed = 5f;
	}

	static void BuildHowToPlay()
	{
		HowToPlay.HowToPlayController tutorial = Add<HowToPlay.HowToPlayController>("HowToPlayController");
		tutorial.camera_black_screen = BlackScreen();
		tutorial.sound_controller = StorySound();
		tutorial.nextButton = Add<HowToPlay.Button3D>("NextButton");
		tutorial.red_stone = Stone("RedStone", zero, "EFFECT");
		tutorial.blue_stone = Stone("BlueStone", new Vector3(0f, 0f, 2f), "EFFECT");
		tutorial.steps = new[] { HowToPlay.MoveDirection.RIGHT, HowToPlay.MoveDirection.UP };
		tutorial.red_steps = new[] { Make("RedStep1", new Vector3(1f, 0f, 0f)).transform, Make("RedStep2", new Vector3(1f, 0f, 1f)).transform };
		tutorial.blue_steps = new[] { Make("BlueStep1", new Vector3(1f, 0f, 2f)).transform, Make("BlueStep2", new Vector3(1f, 0f, 3f)).transform };
		tutorial.directionHelpArrow = Sprite("HelpArrow", 0f, null);
		tutorial.color_smooth_factor = 3f;
		tutorial.move_smooth_factor = 2f;
		tutorial.helpOpenSpeed = 5f;
		tutorial.helpCloseSpeed = 5f;
	}

	static void BuildStory()
	{
		Story.StoryController story = Add<Story.StoryController>("StoryController");
		story.sound_controller = StorySound();
		story.camera_black_screen = BlackScreen();
		GameObject camera_spin = Make("CameraSpin", zero);
		camera_spin.AddComponent<Trigger>();
		camera_spin.AddComponent<SphereCollider>();
		story.camera_spin = camera_spin.transform;
		Make("StoneTrigger", new Vector3(0f, 5f, -3f)).AddComponent<SphereCollider>();
		story.camera_positions = new[] { new Vector3(0f, 5f, -10f), new Vector3(0f, 5f, 0f), new Vector3(8f, 5f, 0f) };
		story.red_stone = Stone("RedStone", zero, "DUST");
		story.blue_stone = Stone("BlueStone", zero, "DUST");
		story.red_stone_pos = new Vector3(-3f, 0f, 0f);
		story.blue_stone_pos = new Vector3(3f, 0f, 0f);
		story.red_stone_target_pos = new Vector3(-0.5f, 0f, 0f);
		story.blue_stone_target_pos = new Vector3(0.5f, 0f, 0f);
		story.camera_delay_time = 0.5f;
		story.move_smooth_factor = 5f;
		story.color_smooth_factor = 2f;
	}

	static void BuildMenu()
	{
		Content content = Add<Content>("Content", "content");
		content.numbers = Digits("");
		content.gold_numbers = Digits("gold ");
		Services();
		InterfaceController interface_controller = Add<InterfaceController>("InterfaceController", "interface");
		interface_controller.interface_system = Make("InterfaceSystem", zero).transform;
		interface_controller.camera_obj = Make("Camera", camera_up, interface_controller.interface_system).transform;
		interface_controller.move_speed = 40f;
		InputController input = Add<InputController>("InputController", "input");
		input.buttons = menu_keys.Select((key, i) => StoneButton(key.ToString(), new Vector3(i * 2f - 9f, -8f, 0f), interface_controller.interface_system, key)).ToArray();
		for (int room = 1; room <= 7; room++)
		{
			RoomController room_controller = Make("Room" + room, new Vector3((room - 1) * 20f, 0f, 0f), null, "roomcontroller").AddComponent<RoomController>();
			room_controller.id = room;
			room_controller.camera_position_up = camera_up;
			room_controller.camera_position_down = new Vector3(0f, -10f, -10f);
			for (int i = 0; i < 15; i++)
			{
				Transform button = StoneButton("Game" + ((room - 1) * 15 + 1 + i), new Vector3(i % 5 * 3f - 6f, i / 5 * 3f - 3f, 0f), room_controller.transform, default).transform;
				foreach (string figure in figures) NumberHolder(figure, 3, button);
			}
		}
		MainMenuController menu = Add<MainMenuController>("MainMenuController");
		menu.black_screen = BlackScreen();
		menu.total_coins = NumberHolder("TotalCoins", 4, interface_controller.interface_system);
		Glow();
	}

	static void BuildExit()
	{
		Services();
		Exit.ExitScenController exit = Add<Exit.ExitScenController>("ExitScenController");
		exit.left_side = Make("LeftDoor", new Vector3(-1f, 0f, 5f)).transform;
		exit.right_side = Make("RightDoor", new Vector3(1f, 0f, 5f)).transform;
		exit.camera_obj = Make("Camera", new Vector3(0f, 1f, -5f)).transform;
		exit.camera_target_obj = Make("CameraTarget", new Vector3(0f, 1f, 8f)).transform;
		exit.black_screen = BlackScreen();
		exit.all_buttons = exit_keys.Select((key, i) =>
		{
			Exit.Button3D button = Make(key.ToString(), new Vector3(i * 2f - 4f, 0f, 0f)).AddComponent<Exit.Button3D>();
			button.button_key = key;
			return button;
		}).ToArray();
		exit.camera_move_speed = 10f;
		exit.door_move_speed = 8f;
		exit.screen_dark_speed = 0.5f;
		exit.screen_light_speed = 2f;
	}

	/// <summary>The menu's glowing material: a chain of three colours along a rising and falling curve.</summary>
	public static MaterialRandomizer Glow()
	{
		MaterialRandomizer glow = Add<MaterialRandomizer>("Glow");
		glow.materialChain = new[] { new Material { color = new Color(1f, 0f, 0f) }, new Material { color = new Color(0f, 1f, 0f) }, new Material { color = new Color(0f, 0f, 1f) } };
		glow.materialDefault = new Material { color = new Color(0f, 0f, 0f) };
		glow.materialCurrent = new Material();
		glow.scaledCurve = new ScaledCurve();
		glow.scaledCurve.curve.postWrapMode = WrapMode.PingPong;
		glow.speed = 1f;
		glow.emissionMaxValue = 2f;
		return glow;
	}

	/// <summary>The tagged sound, share, leaderboard and rate objects of the menu and the exit scene.</summary>
	static void Services()
	{
		Menu.SoundController sound = Add<Menu.SoundController>("SoundController", "sound");
		sound.sounds = new[] { Add<AudioSource>("THEME"), Add<AudioSource>("MOVE_STONE") };
		Add<FacebookController>("FacebookController", "facebook");
		Add<LeaderboardController>("LeaderboardController", "leaderboard");
		Add<RateController>("RateController", "rate");
	}

	static HowToPlay.SoundController StorySound()
	{
		HowToPlay.SoundController sound = Add<HowToPlay.SoundController>("SoundController");
		sound.story_sound = Add<AudioSource>("STORY");
		sound.stone_move_sound = new[] { Add<AudioSource>("STONE_MOVE") };
		sound.stone_stop_sound = new[] { Add<AudioSource>("STONE_STOP") };
		return sound;
	}

	static GameObject Stone(string _name, Vector3 _position, string _particles)
	{
		GameObject stone = Make(_name, _position);
		Make(_particles, zero, stone.transform).AddComponent<ParticleSystem>();
		Make("STONE", zero, stone.transform);
		Make("SHADOW", zero, stone.transform);
		Sprite("LOGO", 1f, stone.transform);
		Sprite("LOGO_SHINE", 0f, stone.transform);
		return stone;
	}

	static GamesBoardButton3D StoneButton(string _name, Vector3 _position, Transform _parent, InputKey _key)
	{
		GameObject button = Make(_name, _position, _parent);
		GameObject stone = Make("STONE", zero, button.transform);
		stone.AddComponent<MeshRenderer>();
		Sprite("LOGO", 0.3f, stone.transform);
		GamesBoardButton3D stone_button = button.AddComponent<GamesBoardButton3D>();
		stone_button.stone = stone.transform;
		stone_button.button_key = _key;
		stone_button.active_material = new Material { color = stone_min.color };
		stone_button.min_material = stone_min;
		stone_button.max_material = stone_max;
		stone_button.randomCurve = new ScaledCurve();
		return stone_button;
	}

	/// <summary>A holder whose digit children are named 0, 1, ... from the left.</summary>
	static Transform NumberHolder(string _name, int _digits, Transform _parent)
	{
		Transform holder = Make(_name, zero, _parent).transform;
		for (int i = 0; i < _digits; i++) Sprite(i.ToString(), 1f, holder).transform.localPosition = new Vector3(i * 0.5f, 0f, 0f);
		return holder;
	}

	/// <summary>Ten digit sprites and, last, the empty one.</summary>
	static Sprite[] Digits(string _prefix)
	{
		return Enumerable.Range(0, 11).Select(i => new Sprite { name = _prefix + (i < 10 ? i.ToString() : "empty") }).ToArray();
	}

	static SpriteRenderer BlackScreen()
	{
		SpriteRenderer screen = Add<SpriteRenderer>("BlackScreen");
		screen.color = new Color(0f, 0f, 0f, 1f);
		return screen;
	}

	static SpriteRenderer Sprite(string _name, float _alpha, Transform _parent)
	{
		SpriteRenderer sprite = Make(_name, zero, _parent).AddComponent<SpriteRenderer>();
		sprite.color = new Color(1f, 1f, 1f, _alpha);
		return sprite;
	}

	static T Add<T>(string _name, string _tag = "Untagged") where T : Component, new()
	{
		return Make(_name, zero, null, _tag).AddComponent<T>();
	}

	/// <summary>The position is within the parent.</summary>
	static GameObject Make(string _name, Vector3 _position, Transform _parent = null, string _tag = "Untagged")
	{
		GameObject made = new GameObject(_name) { tag = _tag };
		made.transform.parent = _parent;
		made.transform.localPosition = _position;
		return made;
	}
}
