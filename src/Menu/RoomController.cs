using UnityEngine;
using System;

namespace Menu
{
	/// <summary>
	/// One room of fifteen games. Each game button holds its figures in the children BEST_STEPS,
	/// MINIMAL_STEPS, BEST_COINS and GAMES_PLAYED, whose digit children are named 0, 1, 2.
	/// </summary>
	public class RoomController : MonoBehaviour
	{
		public int id;
		public Vector3 camera_position_up;
		public Vector3 camera_position_down;
		public event EventHandler<LoadGameEventArgs> eventButtonClick;
		public event EventHandler<EventArgs> eventButtonStoneMoveEnd;
		Content content;
		GamesBoardButton3D[] game_buttons;
		RoomInfo room_info;
		bool b_input_enabled;

		public void Initialize()
		{
			content = GameObject.FindGameObjectWithTag("content").GetComponent<Content>();
			game_buttons = GetComponentsInChildren<GamesBoardButton3D>();
			foreach (GamesBoardButton3D button in game_buttons)
			{
				button.eventInput += HandleGameButtonClick;
				button.eventStopMoving += HandleStoneMoveEnd;
			}
		}

		public void CreateRoom(RoomInfo _room_info, SoundController _sound_controller)
		{
			room_info = _room_info;
			Sprite empty_number = content.numbers[content.numbers.Length - 1];
			for (int i = 0; i < game_buttons.Length; i++)
			{
				GameInfo game = _room_info.Games[i];
				Transform button = game_buttons[i].transform;
				game_buttons[i].SetActive(_sound_controller);
				NumberConverter.UpdateNumber3D(button.FindChild("BEST_STEPS"), game.BestSteps, 3, 0, content.numbers, empty_number);
				NumberConverter.UpdateNumber3D(button.FindChild("MINIMAL_STEPS"), game.MinimalSteps, 3, 0, content.numbers, empty_number);
				NumberConverter.UpdateNumber3D(button.FindChild("BEST_COINS"), game.BestCoins, 3, 0, content.numbers, empty_number);
				NumberConverter.UpdateNumber3D(button.FindChild("GAMES_PLAYED"), game.NumberOfGamePlayed, 3, 0, content.numbers, empty_number);
			}
		}

		public void EnableInput()
		{
			b_input_enabled = true;
		}

		public void DisableInput()
		{
			b_input_enabled = false;
		}

		public Vector3 InterfaceSystemPosition { get { return transform.position; } }
		public Vector3 CameraPositionUp { get { return camera_position_up; } }
		public Vector3 CameraPositionDown { get { return camera_position_down; } }

		void HandleGameButtonClick(object _sender, InputEventArgs _args)
		{
			if (!b_input_enabled) return;
			GamesBoardButton3D button = (GamesBoardButton3D)_sender;
			int game_id = room_info.Games[Array.IndexOf(game_buttons, button)].GameID;
			if (eventButtonClick != null)
				eventButtonClick(this, new LoadGameEventArgs(game_id));
			button.StartMoveAction();
		}

		void HandleStoneMoveEnd(object _sender, EventArgs _args)
		{
			if (eventButtonStoneMoveEnd != null)
				eventButtonStoneMoveEnd(this, EventArgs.Empty);
		}
	}
}
