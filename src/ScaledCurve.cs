/*
 * Serializable curve plus time scale, defaulting to a linear 0-to-1 ramp over one unit.
 */
using UnityEngine;

[System.Serializable]
public class ScaledCurve
{
	public float scale = 1f;
	public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
}
