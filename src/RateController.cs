/*
 * Opens GlobalParameters.GooglePlayLink with Application.OpenURL, then immediately passes _mode
 * back to _handle_action_over.
 */
using UnityEngine;
using System;
using GooglePlayGames;

public class RateController : MonoBehaviour
{
	void Start()
	{
	}
	void Update()
	{
	}
	public void Rate(byte _mode, Action<byte> _handle_action_over)
	{
		Application.OpenURL(GlobalParameters.GooglePlayLink);
		_handle_action_over(_mode);
	}
}
