using UnityEngine;
using System;

public class FacebookController : MonoBehaviour
{
	/// <summary>
	/// The game's page opens through the URL, and the caller gets the mode back straight after, as
	/// RateController does with the store link.
	/// </summary>
	public void OpenFacebook(byte _mode, Action<byte> _handle_action_over)
	{
		Application.OpenURL(GlobalParameters.FacebookLink);
		_handle_action_over(_mode);
	}
}
