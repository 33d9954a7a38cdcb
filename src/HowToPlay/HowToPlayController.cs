/*
 * Runs the tutorial scene. The player must press the direction in steps[index], which moves the
 * red and blue stones to red_steps[index] and blue_steps[index]. After the last step the stones
 * are hidden, particles play and the screen fades to black before the menu scene, preloaded in
 * Start, is activated. The next button reaches the same fade and activation through its press
 * animation. can_move blocks input while a move runs, and the help arrow is turned to the expected
 * direction and faded in between steps.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;

namespace HowToPlay
{
	public class HowToPlayController : MonoBehaviour
	{
		/// <summary>
		/// Kept with activation off from Start onward; setting allowSceneActivation to true after a
		/// fade is what switches to the menu.
		/// </summary>
		private AsyncOperation sceneLoader;

		public SpriteRenderer camera_black_screen;
		public float color_smooth_factor;
		public float move_smooth_factor;
		public Button3D nextButton;
		public SoundController sound_controller;
		public int index;
		public bool can_move;
		public GameObject red_stone;
		public GameObject blue_stone;
		public Transform[] red_steps;
		public Transform[] blue_steps;
		public MoveDirection[] steps;
		public ParticleSystem red_particle;
		public ParticleSystem blue_particle;
		public SpriteRenderer directionHelpArrow;
		public float helpOpenSpeed;
		public float helpCloseSpeed;

		void Start()
		{
			index = 0;
			can_move = true;
			sceneLoader = SceneManager.LoadSceneAsync(GlobalParameters.LevelNames[LevelNameKey.MENU]);
			sceneLoader.allowSceneActivation = false;
			red_particle = red_stone.transform.FindChild("EFFECT").GetComponent<ParticleSystem>();
			blue_particle = blue_stone.transform.FindChild("EFFECT").GetComponent<ParticleSystem>();
			red_particle.Stop();
			blue_particle.Stop();
			nextButton.Initialize(sound_controller);
			nextButton.buttonClick += OnNextButtonClick;
			nextButton.loadLevel += LoadMenuLevel;
			// Fades the overlay to transparent; only then is the button enabled and the first hint
			// shown.
			StartCoroutine(BlackScreenDoor(0, color_smooth_factor, () =>
			{
				nextButton.Enable();
				RotateHelpArrow(steps[index]);
				StartCoroutine("OpenHelp");
			})
				);
		}

		void Update()
		{
			if (Input.GetKeyDown(KeyCode.D) ||
			    Input.GetKeyDown(KeyCode.RightArrow))
			{
				GetInput(MoveDirection.RIGHT);
			}
			if (Input.GetKeyDown(KeyCode.A) ||
			    Input.GetKeyDown(KeyCode.LeftArrow))
			{
				GetInput(MoveDirection.LEFT);
			}
			if (Input.GetKeyDown(KeyCode.W) ||
			    Input.GetKeyDown(KeyCode.UpArrow))
			{
				GetInput(MoveDirection.UP);
			}
			if (Input.GetKeyDown(KeyCode.S) ||
			    Input.GetKeyDown(KeyCode.DownArrow))
			{
				GetInput(MoveDirection.DOWN);
			}
		}

		private void OnNextButtonClick(object sender, EventArgs e)
		{
			nextButton.StartMoveAction();
		}

		/// <summary>
		/// Raised by the button after its press animation; clearing can_move stops key input from
		/// starting a move during the fade.
		/// </summary>
		private void LoadMenuLevel(object sender, EventArgs e)
		{
			can_move = false;
			StartCoroutine(BlackScreenDoor(1, color_smooth_factor, () =>
			{
				sceneLoader.allowSceneActivation = true;
			}));
		}

		/// <summary>
		/// StopCoroutine by string only stops coroutines started by string, so these are started by
		/// name, and open and close never run at once.
		/// </summary>
		private IEnumerator CloseHelp()
		{
			StopCoroutine("OpenHelp");
			Color help_arrow_color = directionHelpArrow.color;
			// Alpha only approaches 0 geometrically, so the 0.01 cut-off ends the loop and the
			// line after it snaps alpha to exactly 0.
			while (directionHelpArrow.color.a > 0.01f)
			{
				help_arrow_color = directionHelpArrow.color;
				help_arrow_color.a = Mathf.Lerp(help_arrow_color.a, 0, Time.deltaTime * helpCloseSpeed);
				directionHelpArrow.color = help_arrow_color;
				yield return new WaitForEndOfFrame();
			}
			help_arrow_color.a = 0;
			directionHelpArrow.color = help_arrow_color;
		}

		private IEnumerator OpenHelp()
		{
			StopCoroutine("CloseHelp");
			Color help_arrow_color = directionHelpArrow.color;
			while (directionHelpArrow.color.a < 0.99f)
			{
				help_arrow_color = directionHelpArrow.color;
				help_arrow_color.a = Mathf.Lerp(help_arrow_color.a, 1, Time.deltaTime * helpOpenSpeed);
				directionHelpArrow.color = help_arrow_color;
				yield return new WaitForEndOfFrame();
			}
			help_arrow_color.a = 1;
			directionHelpArrow.color = help_arrow_color;
		}

		/// <summary>
		/// Lerps the overlay alpha toward _range (0 is clear, 1 is black) until it is within 0.01,
		/// then runs _next_action. Example: moving from 0 toward 1 with Time.deltaTime*lerp_speed
		/// at 0.1, alpha goes 0.1, 0.19, 0.271, closing a tenth of the gap each frame.
		/// </summary>
		private IEnumerator BlackScreenDoor(int _range, float lerp_speed, Action _next_action)
		{
			Color black_screen_color = camera_black_screen.color;
			while (Mathf.Abs(camera_black_screen.color.a - _range) > 0.01f)
			{
				black_screen_color = camera_black_screen.color;
				black_screen_color.a = Mathf.Lerp(black_screen_color.a, _range, Time.deltaTime * lerp_speed);
				camera_black_screen.color = black_screen_color;
				yield return new WaitForEndOfFrame();
			}
			if (_next_action != null) _next_action();
		}

		/// <summary>
		/// Moves both stones toward their targets for the current index at move_smooth_factor units
		/// per second until both are within 0.01. It then advances to the next step or, after the
		/// last one, ends the tutorial.
		/// </summary>
		private IEnumerator MoveStones()
		{
			can_move = false;
			StartCoroutine("CloseHelp");
			while (Vector3.Distance(red_stone.transform.position,red_steps[index].position) > 0.01f ||
			      Vector3.Distance(blue_stone.transform.position,blue_steps[index].position) > 0.01f)
			{
				red_stone.transform.position = Vector3.MoveTowards(red_stone.transform.position, red_steps[index].position,
					move_smooth_factor*Time.deltaTime);
				blue_stone.transform.position = Vector3.MoveTowards(blue_stone.transform.position, blue_steps[index].position,
					move_smooth_factor*Time.deltaTime);
				yield return new WaitForEndOfFrame();
			}
			// steps, red_steps and blue_steps share index, so the stone arrays need at least
			// steps.Length entries.
			if (index != steps.Length - 1)
			{
				index++;
				can_move = true;
				RotateHelpArrow(steps[index]);
				StartCoroutine("OpenHelp");
			}
			else
			{
				StartCoroutine("CloseHelp");
				StartCoroutine(EndTutorial());
			}
		}

		/// <summary>
		/// Hides the STONE, LOGO, LOGO_SHINE and SHADOW children of both stones while their
		/// particles play, then waits two seconds before the final fade.
		/// </summary>
		private IEnumerator EndTutorial()
		{
			can_move = false;
			red_particle.Play();
			blue_particle.Play();
			Transform _red_stone = red_stone.transform.FindChild("STONE");
			Transform _red_logo = red_stone.transform.FindChild("LOGO");
			Transform _red_logo_shine = red_stone.transform.FindChild("LOGO_SHINE");
			Transform _red_shadow = red_stone.transform.FindChild("SHADOW");
			_red_stone.gameObject.SetActive(false);
			_red_logo.gameObject.SetActive(false);
			_red_logo_shine.gameObject.SetActive(false);
			_red_shadow.gameObject.SetActive(false);
			Transform _blue_stone = blue_stone.transform.FindChild("STONE");
			Transform _blue_logo = blue_stone.transform.FindChild("LOGO");
			Transform _blue_logo_shine = blue_stone.transform.FindChild("LOGO_SHINE");
			Transform _blue_shadow = blue_stone.transform.FindChild("SHADOW");
			_blue_stone.gameObject.SetActive(false);
			_blue_logo.gameObject.SetActive(false);
			_blue_logo_shine.gameObject.SetActive(false);
			_blue_shadow.gameObject.SetActive(false);
			yield return new WaitForSeconds(2f);
			StartCoroutine(BlackScreenDoor(1, color_smooth_factor, () =>
			{
				sceneLoader.allowSceneActivation = true;
			}));
		}

		/// <summary>
		/// Wrong keys are ignored. MoveStones clears can_move before its first yield, so a second
		/// matching call in the same frame can't start another move.
		/// </summary>
		public void GetInput(MoveDirection direction)
		{
			if(direction == steps[index] && can_move) 
			{
				StartCoroutine(MoveStones());
			}
		}

		/// <summary>
		/// Turns the arrow around Y with X fixed at 90: RIGHT is 0, DOWN 90, LEFT 180 and UP -90
		/// degrees; other values leave it unchanged.
		/// </summary>
		private void RotateHelpArrow(MoveDirection direction)
		{
			switch (direction)
			{
				case MoveDirection.UP:
					directionHelpArrow.transform.eulerAngles = new Vector3(90f, -90f, 0f);
					break;
				case MoveDirection.DOWN:
					directionHelpArrow.transform.eulerAngles = new Vector3(90f, 90f, 0f);
					break;
				case MoveDirection.LEFT:
					directionHelpArrow.transform.eulerAngles = new Vector3(90f, 180f, 0f);
					break;
				case MoveDirection.RIGHT:
					directionHelpArrow.transform.eulerAngles = new Vector3(90f, 0f, 0f);
					break;
				default:
					break;
			}
		}
	}
}
