using System;
using UnityEngine;

/// <summary>
/// Carries the trigger's own object and the object that entered or left it.
/// </summary>
public class TriggerEnterEventArgs : EventArgs
{
	private GameObject trigger_object;
	private GameObject other_object;

	public TriggerEnterEventArgs(GameObject _trigger_object, GameObject _other_object)
	{
		trigger_object = _trigger_object;
		other_object = _other_object;
	}
}
