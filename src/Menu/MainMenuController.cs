/*
 * Runs the menu scene. It starts loading the game scene in the background with activation held
 * back, then finds the scene's controllers by tag and builds one room per tagged room controller
 * from global game data. After that it fades a black overlay out. Input events from the input
 * controller and from the rooms are routed to actions. Most actions first switch to TRANSIT to
 * block input, then pass ChangeMenuMode as a callback together with the mode to return to. Picking
 * a game stores its id, and the later stone-move-end event fades to black and lets the preloaded
 * scene activate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Collections;

namespace Menu
{
    public class MainMenuController : MonoBehaviour
    {
        /// <summary>
        /// Handle to the background load of the game scene; activation stays off until LoadGame
        /// sets allowSceneActivation to true.
        /// </summary>
        AsyncOperation sceneLoader;
        /// <summary>
        /// TRANSIT works as a lock: the screen-change actions return early while it is set, and
        /// ChangeMenuMode disables input for it.
        /// </summary>
        public MenuMode menu_mode;
        public SpriteRenderer black_screen;
        Content content;
        InputController input_controller;
        InterfaceController interface_controller;
        SoundController sound_controller;
        RoomController current_room_controller;
        /// <summary>
        /// Keyed by each room controller's id, and indexed with GlobalParameters.CurrentRoom to
        /// pick the active room.
        /// </summary>
        SortedDictionary<int, RoomController> room_controllers;
        FacebookController facebook_controller;
        LeaderboardController leaderboard_controller;
        RateController rate_controller;

        public Transform total_coins;

        void Start ()
        {
            // Runs as a coroutine so the setup and fade-in can span several frames.
            StartCoroutine(LoadScene());
        }

        /// <summary>
        /// Each tag must exist in the scene, because FindGameObjectWithTag returns null for a
        /// missing tag and the chained GetComponent call would then throw.
        /// </summary>
        void GetSceneObjectByTag()
        {
            content = GameObject.FindGameObjectWithTag("content").GetComponent<Content>();
            input_controller = GameObject.FindGameObjectWithTag("input").GetComponent<InputController>();
            interface_controller = GameObject.FindGameObjectWithTag("interface").GetComponent<InterfaceController>();
            facebook_controller = GameObject.FindGameObjectWithTag("facebook").GetComponent<FacebookController>();
            leaderboard_controller = GameObject.FindGameObjectWithTag("leaderboard").GetComponent<LeaderboardController>();
            rate_controller = GameObject.FindGameObjectWithTag("rate").GetComponent<RateController>();
            sound_controller = GameObject.FindGameObjectWithTag("sound").GetComponent<SoundController>();
        }

        /// <summary>
        /// GAME and INFO enable both global and room input, and TRANSIT disables both; any other
        /// value is stored without touching input.
        /// </summary>
        void ChangeMenuMode(MenuMode _menu_mode)
        {
            menu_mode = _menu_mode;

            switch (menu_mode)
            {
                case MenuMode.GAME:
                    input_controller.Enable();
                    current_room_controller.EnableInput();
                    break;

                case MenuMode.INFO:
                    input_controller.Enable();
                    current_room_controller.EnableInput();
                    break;

                case MenuMode.TRANSIT:
                    input_controller.Disable();
                    current_room_controller.DisableInput();
                    break;
            }
        }

        IEnumerator LoadScene()
        {
            // With activation off, Unity keeps the loaded scene waiting near 0.9 progress until
            // the flag is set.
            sceneLoader = SceneManager.LoadSceneAsync(GlobalParameters.LevelNames[LevelNameKey.GAME_SCENE]);
            sceneLoader.allowSceneActivation = false;
            
            // Controllers must be fetched before they are initialized or used below.
            GetSceneObjectByTag();
            input_controller.Initialize();
            sound_controller.Switch(GlobalParameters.SoundState);
            sound_controller.Play(Sound.THEME);

            yield return new WaitForEndOfFrame();

            // Stays TRANSIT until MoveInterfaceSystem calls back with GAME.
            menu_mode = MenuMode.TRANSIT;

            input_controller.eventInput += HandleInputEvent;
            input_controller.SetButtonsInitalStates(sound_controller, GlobalParameters.SoundState);

            room_controllers = new SortedDictionary<int, RoomController>();

            // Each room is filled with the 15 games that belong to its id; a duplicate id makes
            // Add throw.
            GameObject[] room_controller_objects = GameObject.FindGameObjectsWithTag("roomcontroller");
            foreach (GameObject room_controller_object in room_controller_objects)
            {
                RoomController room_controller = room_controller_object.GetComponent<RoomController>();
                room_controller.Initialize();
                room_controller.CreateRoom(GetRoomInformation(room_controller.id), sound_controller);
                room_controller.eventButtonClick += HandleNextGameToLoad;
                room_controller.eventButtonStoneMoveEnd += HandleLoadGameEvent;

                room_controllers.Add(room_controller.id, room_controller);
            }

            // GlobalParameters.CurrentRoom must match the id of a found room, or the lookup throws
            // KeyNotFoundException.
            current_room_controller = room_controllers[GlobalParameters.CurrentRoom];
            current_room_controller.EnableInput();

            // Draws GlobalParameters.TotalCoins into total_coins from content.gold_numbers,
            // passing the array's last element as a separate argument.
            NumberConverter.UpdateNumber3D(total_coins, GlobalParameters.TotalCoins, 4, 0, content.gold_numbers, content.gold_numbers[content.gold_numbers.Length - 1]);
            interface_controller.MoveInterfaceSystem(MenuMode.GAME, current_room_controller.InterfaceSystemPosition, ChangeMenuMode);

            Color black_screen_color = black_screen.color;

            // Each frame moves alpha a fraction deltaTime*2 toward 0; at 60 fps that is about
            // 0.033, so alpha decays exponentially and drops under 0.01 after roughly 136 frames,
            // about 2.3 s.
            while (black_screen.color.a > 0.01f)
            {
                black_screen_color = black_screen.color;
                black_screen_color.a = Mathf.Lerp(black_screen_color.a, 0, Time.deltaTime * 2);
                black_screen.color = black_screen_color;

                yield return new WaitForEndOfFrame();
            }

            // Global input waits for the fade to finish, while the current room's input was
            // already enabled above.
            input_controller.Enable();
        }

        IEnumerator QuitGame()
        {
            // Waits half a second before fading, then fades five times faster than the fade-in.
            yield return new WaitForSeconds(0.5f);

            Color black_screen_color = black_screen.color;

            while (black_screen.color.a < 0.99f)
            {
                black_screen_color = black_screen.color;
                black_screen_color.a = Mathf.Lerp(black_screen_color.a, 1, Time.deltaTime * 10);
                black_screen.color = black_screen_color;

                yield return new WaitForEndOfFrame();
            }

            // Has no effect in the editor; in a player build it closes the application.
            Application.Quit();
        }

        IEnumerator LoadGame()
        {
            Color black_screen_color = black_screen.color;

            while (black_screen.color.a < 0.99f)
            {
                black_screen_color = black_screen.color;
                black_screen_color.a = Mathf.Lerp(black_screen_color.a, 1, Time.deltaTime * 10);
                black_screen.color = black_screen_color;

                yield return new WaitForEndOfFrame();
            }

            // The loop stops once alpha is above 0.99, so alpha is forced to exactly 1 before the
            // scene switch.
            black_screen_color.a = 1;
            black_screen.color = black_screen_color;

            // Lets one fully black frame render before the preloaded scene replaces this one.
            yield return new WaitForEndOfFrame();

            sceneLoader.allowSceneActivation = true;
        }

        /// <summary>
        /// Room ids start at 1 and each room covers 15 consecutive game ids; the room name comes
        /// from the last game read.
        /// </summary>
        RoomInfo GetRoomInformation(int _room_id)
        {
            GameInfo[] game_info_list = new GameInfo[15];

            string room_name = string.Empty;

            for (int i = 0; i < 15; i++)
            {
                // For example, room 2 gives ids (2-1)*15+1 = 16 for i = 0 through 30 for i = 14.
                int game_id = (_room_id - 1) * 15 + 1 + i;
                GameData game_data = GlobalParameters.GetGameData(game_id);
                GameDataDynamic game_data_dynamic = GlobalParameters.GetGameDataDynamic(game_id);

                int id = game_data.ID;
                int puzzleID = game_data.PuzzleID;
                int bestSteps = game_data_dynamic.BestSteps;
                int bestCoins = game_data_dynamic.BestCoins;
                int gameCount = game_data_dynamic.GameCount;
                int stepCount = game_data.MinimumStepsCount;

                room_name = game_data.RoomName;

                game_info_list[i] = new GameInfo(id, puzzleID, bestSteps, bestCoins, gameCount, stepCount);
            }

            return new RoomInfo(_room_id, room_name, game_info_list);
        }

        void ActionShutDown()
        {
            // Blocks input first, then stops any running fade so that the quit fade has sole
            // control of the overlay.
            ChangeMenuMode(MenuMode.TRANSIT);
            StopAllCoroutines();
            StartCoroutine(QuitGame());
        }

        void ActionTurnSound(bool _sound_on)
        {
            GlobalParameters.SoundState = _sound_on;
            sound_controller.Switch(_sound_on);
        }

        void ActionChangeScreen_INFO()
        {
            // Ignores the key while a move is already running.
            if (menu_mode == MenuMode.TRANSIT) return;

            ChangeMenuMode(MenuMode.TRANSIT);
            interface_controller.MoveCamera(MenuMode.INFO, current_room_controller.CameraPositionDown, ChangeMenuMode);
        }

        void ActionChangeScreen_GAME()
        {
            if (menu_mode == MenuMode.TRANSIT) return;

            ChangeMenuMode(MenuMode.TRANSIT);
            interface_controller.MoveCamera(MenuMode.GAME, current_room_controller.CameraPositionUp, ChangeMenuMode);
        }

        void ActionChangeScreen_NEXT()
        {
            if (menu_mode == MenuMode.TRANSIT) return;
           
            // Changes the room before the move, so the interface travels to the new room's
            // position.
            GlobalParameters.CurrentRoom++;
            current_room_controller = room_controllers[GlobalParameters.CurrentRoom];

            // Saves GAME or INFO before locking, so the callback restores the same screen in the
            // new room.
            MenuMode mode = menu_mode;
            ChangeMenuMode(MenuMode.TRANSIT);
            interface_controller.MoveInterfaceSystem(mode, current_room_controller.InterfaceSystemPosition, ChangeMenuMode);
        }

        void ActionChangeScreen_PREV()
        {
            if (menu_mode == MenuMode.TRANSIT) return;
            
            GlobalParameters.CurrentRoom--;
            current_room_controller = room_controllers[GlobalParameters.CurrentRoom];

            MenuMode mode = menu_mode;
            ChangeMenuMode(MenuMode.TRANSIT);
            interface_controller.MoveInterfaceSystem(mode, current_room_controller.InterfaceSystemPosition, ChangeMenuMode);
        }

        void ActionRate()
        {
            // Has no TRANSIT guard; the current mode is sent as a byte and handed back through the
            // byte overload of ChangeMenuMode.
            byte new_mode = (byte)menu_mode;
            ChangeMenuMode(MenuMode.TRANSIT);
            rate_controller.Rate(new_mode, ChangeMenuMode);
        }

        void ActionLeaderboard()
        {
            byte new_mode = (byte)menu_mode;
            ChangeMenuMode(MenuMode.TRANSIT);
            leaderboard_controller.ShowLedaerboard(new_mode, ChangeMenuMode);
        }

        void ActionFacebook()
        {
            byte new_mode = (byte)menu_mode;
            ChangeMenuMode(MenuMode.TRANSIT);
            facebook_controller.OpenFacebook(new_mode, ChangeMenuMode);
        }

        void HandleInputEvent(object sender, InputEventArgs args)
        {
            switch (args.KEY)
            {
                case InputKey.SHUT_DOWN:
                    ActionShutDown();
                    break;

                // The case labels map to the opposite state: SOUND_ON switches sound off and
                // SOUND_OFF switches it on.
                case InputKey.SOUND_ON:
                    ActionTurnSound(false);
                    break;

                case InputKey.SOUND_OFF:
                    ActionTurnSound(true);
                    break;

                case InputKey.TO_INFO:
                    ActionChangeScreen_INFO();
                    break;

                case InputKey.TO_GAMES:
                    ActionChangeScreen_GAME();
                    break;

                case InputKey.RATE:
                    ActionRate();
                    break;

                case InputKey.LEADERBOARD:
                    ActionLeaderboard();
                    break;

                case InputKey.FACEBOOK:
                    ActionFacebook();
                    break;

                case InputKey.NEXT:
                    ActionChangeScreen_NEXT();
                    break;

                case InputKey.PREVIOUS:
                    ActionChangeScreen_PREV();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Locks input and records the chosen game; loading starts only when the room raises
        /// eventButtonStoneMoveEnd.
        /// </summary>
        void HandleNextGameToLoad(object sender, LoadGameEventArgs args)
        {
            ChangeMenuMode(MenuMode.TRANSIT);
            GlobalParameters.NextToLoadGame = args.GameID;
        }

        void HandleLoadGameEvent(object sender, EventArgs args)
        {
            // Stops any running fade so it cannot fight the fade to black.
            StopAllCoroutines();
            StartCoroutine(LoadGame());
        }

        /// <summary>
        /// Matches the byte-based callbacks of the rate, leaderboard and facebook controllers, and
        /// casts the value back to MenuMode.
        /// </summary>
        void ChangeMenuMode(byte _mode)
        {
            ChangeMenuMode((MenuMode)_mode);
        }
    }
}
