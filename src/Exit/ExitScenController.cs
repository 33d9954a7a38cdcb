/*
 * Runs an exit screen: on start it looks up shared controllers by tag, wires every button's click
 * and input events, fades a black overlay away and then sets the state to ACTIVE so clicks are
 * accepted. A click sets TRANSIT and starts the button's move action. Input keys from the buttons
 * pick an action. MENU and EXIT fade to black while a scene loads in the background. RATE, SHARE
 * and LEADERBOARD hand ChangeExitState to another controller along with ACTIVE as the value to
 * return. For EXIT, the fade, the door slide and the camera move run as parallel coroutines.
 */
namespace Exit
{
    using System;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using Menu;

    public class ExitScenController : MonoBehaviour
    {
        /// <summary>
        /// Holds the pending load started by LoadMenu or QuitGame; activation is held back until
        /// the overlay is dark, so the scene switch happens behind black.
        /// </summary>
        private AsyncOperation sceneLoader;
        public Transform left_side;
        public Transform right_side;
        public Transform camera_obj;
        public Transform camera_target_obj;
        public float camera_move_speed;
        public float screen_dark_speed;
        public float screen_light_speed;
        public float door_move_speed;
        /// <summary>
        /// Door end points, set once in LoadScene 10 units outward from where each half starts;
        /// e.g. a left half at x = 2 gets a target of x = -8.
        /// </summary>
        private Vector3 left_side_target;
        private Vector3 right_side_target;
        public SpriteRenderer black_screen;
        public Button3D[] all_buttons;
        private SoundController sound_controller;
        private FacebookController facebook_controller;
        private LeaderboardController leaderboard_controller;
        private RateController rate_controller;
        /// <summary>
        /// Gates clicks: TRANSIT during the fade-in and after an accepted click, ACTIVE when a
        /// click may be taken.
        /// </summary>
        private SceneState scene_state;

        private void Start()
        {
            base.StartCoroutine(this.LoadScene());
        }

        /// <summary>
        /// Takes a byte so it fits the callback passed to the rate, leaderboard and Facebook
        /// controllers.
        /// </summary>
        private void ChangeExitState(byte _scene_state)
        {
            this.scene_state = (SceneState) _scene_state;
        }

        private IEnumerator LoadScene()
        {
            this.scene_state = SceneState.TRANSIT;
            // Must come before the sound controller is used on the next line, since that reference
            // is filled here.
            this.GetSceneObjectByTag();
            this.sound_controller.Switch(GlobalParameters.SoundState);
            foreach (Button3D button in this.all_buttons)
            {
                button.clickButton += this.HandleButtonClickEvent;
                button.eventInput += this.HandleInputEvent;
                button.Enable();
            }
            this.left_side_target = new Vector3(this.left_side.position.x - 10f, this.left_side.position.y, this.left_side.position.z);
            this.right_side_target = new Vector3(this.right_side.position.x + 10f, this.right_side.position.y, this.right_side.position.z);
            yield return new WaitForEndOfFrame();
            Color color = this.black_screen.color;
            // Lerp toward 0 removes a fraction of the remaining alpha each frame and never reaches
            // zero exactly, hence the 0.01 cutoff; e.g. with a factor of 0.1 per frame, alpha goes
            // 1, 0.9, 0.81… and stops after about 44 frames, left at that small remainder.
            while (this.black_screen.color.a > 0.01f)
            {
                color = this.black_screen.color;
                color.a = Mathf.Lerp(color.a, 0f, Time.deltaTime * this.screen_light_speed);
                this.black_screen.color = color;
                yield return new WaitForEndOfFrame();
            }
            this.ChangeExitState((byte) SceneState.ACTIVE);
        }

        private IEnumerator LoadMenu()
        {
            this.sceneLoader = SceneManager.LoadSceneAsync(GlobalParameters.LevelNames[LevelNameKey.MENU]);
            // The menu loads in the background but is not shown until this flag is set true after
            // the fade.
            this.sceneLoader.allowSceneActivation = false;
            yield return new WaitForSeconds(0.2f);
            Color color = this.black_screen.color;
            // As with the fade-in, Lerp only approaches 1, so the loop stops above 0.99 and the
            // alpha is then forced to 1 so the overlay is fully opaque before activation.
            while (this.black_screen.color.a < 0.99f)
            {
                color = this.black_screen.color;
                color.a = Mathf.Lerp(color.a, 1f, Time.deltaTime * this.screen_light_speed);
                this.black_screen.color = color;
                yield return new WaitForEndOfFrame();
            }
            color.a = 1f;
            this.black_screen.color = color;
            yield return new WaitForEndOfFrame();
            this.sceneLoader.allowSceneActivation = true;
        }

        private IEnumerator QuitGame()
        {
            this.sceneLoader = SceneManager.LoadSceneAsync(GlobalParameters.LevelNames[LevelNameKey.EXIT]);
            this.sceneLoader.allowSceneActivation = false;
            yield return new WaitForSeconds(0.7f);
            Color color = this.black_screen.color;
            while (this.black_screen.color.a < 0.99f)
            {
                color = this.black_screen.color;
                // MoveTowards adds a fixed step per second and does reach 1, so from clear the
                // fade takes about 1 / screen_dark_speed seconds.
                color.a = Mathf.MoveTowards(color.a, 1f, Time.deltaTime * this.screen_dark_speed);
                this.black_screen.color = color;
                yield return new WaitForEndOfFrame();
            }
            this.sceneLoader.allowSceneActivation = true;
        }

        private IEnumerator MoveCamera()
        {
            yield return new WaitForSeconds(0.5f);
            // Only z is compared; MoveTowards lands exactly on the target once within one step,
            // which ends the loop. If z already matches, the camera does not move even when x or y
            // differ.
            while (this.camera_obj.position.z != this.camera_target_obj.position.z)
            {
                this.camera_obj.position = Vector3.MoveTowards(this.camera_obj.position, this.camera_target_obj.position, Time.deltaTime * this.camera_move_speed);
                yield return new WaitForEndOfFrame();
            }
        }

        private IEnumerator OpenDoors()
        {
            yield return new WaitForSeconds(0.5f);
            this.sound_controller.Play(Sound.MOVE_STONE);
            // Keeps going while either half is more than 0.1 from its target; the stone sound
            // plays for the whole slide and is paused afterwards.
            while ((Vector3.Distance(this.left_side.transform.position, this.left_side_target) > 0.1f) || (Vector3.Distance(this.right_side.transform.position, this.right_side_target) > 0.1f))
            {
                this.left_side.transform.position = Vector3.MoveTowards(this.left_side.transform.position, this.left_side_target, Time.deltaTime * this.door_move_speed);
                this.right_side.transform.position = Vector3.MoveTowards(this.right_side.transform.position, this.right_side_target, Time.deltaTime * this.door_move_speed);
                yield return new WaitForEndOfFrame();
            }
            this.sound_controller.Pause(Sound.MOVE_STONE);
        }

        private void ActionRate()
        {
            // ACTIVE is passed with the callback so the rate controller can re-enable clicks
            // through ChangeExitState.
            this.rate_controller.Rate((byte) SceneState.ACTIVE, this.ChangeExitState);
        }

        private void ActionLeaderboard()
        {
            this.leaderboard_controller.ShowLedaerboard((byte) SceneState.ACTIVE, this.ChangeExitState);
        }

        private void ActionFacebook()
        {
            this.facebook_controller.OpenFacebook((byte) SceneState.ACTIVE, this.ChangeExitState);
        }

        private void GetSceneObjectByTag()
        {
            // Each tag must be on a scene object carrying the matching component for these
            // references to be usable.
            this.sound_controller = GameObject.FindGameObjectWithTag("sound").GetComponent<SoundController>();
            this.facebook_controller = GameObject.FindGameObjectWithTag("facebook").GetComponent<FacebookController>();
            this.leaderboard_controller = GameObject.FindGameObjectWithTag("leaderboard").GetComponent<LeaderboardController>();
            this.rate_controller = GameObject.FindGameObjectWithTag("rate").GetComponent<RateController>();
        }

        private void HandleButtonClickEvent(object sender, EventArgs args)
        {
            // Clicks count only after the fade-in has set the state to ACTIVE. The first accepted
            // click sets TRANSIT, so later clicks pass this check again only if something calls
            // ChangeExitState with ACTIVE.
            if (this.scene_state != SceneState.TRANSIT)
            {
                this.ChangeExitState((byte) SceneState.TRANSIT);
                // Only a Button3D sender starts a move action, but any sender still sets the state
                // to TRANSIT.
                Button3D item = sender as Button3D;
                if (item != null)
                {
                    item.StartMoveAction(this.sound_controller);
                }
            }
        }

        private void HandleInputEvent(object sender, InputEventArgs args)
        {
            // Keys not listed here are ignored, and no case changes scene_state itself.
            switch (args.KEY)
            {
                case InputKey.MENU:
                    base.StartCoroutine(this.LoadMenu());
                    break;

                case InputKey.RATE:
                    this.ActionRate();
                    break;

                case InputKey.EXIT:
                    // The three coroutines run side by side: the doors and camera start after 0.5
                    // s and the darkening after 0.7 s, so the motion is visible before the screen
                    // goes black.
                    base.StartCoroutine(this.QuitGame());
                    base.StartCoroutine(this.OpenDoors());
                    base.StartCoroutine(this.MoveCamera());
                    break;

                case InputKey.SHARE:
                    this.ActionFacebook();
                    break;

                case InputKey.LEADERBOARD:
                    this.ActionLeaderboard();
                    break;
            }
        }
    }
}
