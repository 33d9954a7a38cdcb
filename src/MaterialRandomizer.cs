/*
 * Animates a shared material. Each frame it samples scaledCurve at Time.time/speed, clamps the
 * result to 0..1, and uses it to blend materialCurrent from materialDefault toward
 * materialChain[index] and to scale emission between emissionMinValue and emissionMaxValue. Each
 * time the curve passes a peak, or a trough when ChangeByMinPeak is set, index moves to the next
 * material and wraps to 0.
 */
using UnityEngine;

public class MaterialRandomizer : MonoBehaviour
{
	public ScaledCurve scaledCurve;
	public Material[] materialChain;
	public Material materialDefault;
	public Material materialCurrent;
	public float speed;
	public float emissionMinValue;
	public float emissionMaxValue;
	private float valueFromCurve;
	private float valueLastCurve;
	public int index;
	private bool declineCurve;
	public bool ChangeByMinPeak;

	void Start ()
	{
		index = 0;
		valueLastCurve = 0f;
		declineCurve = false;
	}

	void Update ()
	{
		int changeIndex = 0;
		if (ChangeByMinPeak)
		{
			changeIndex = -1;
		}
		else
		{
			changeIndex = 1;
		}
		changeIndex *= CheckPeak(scaledCurve, ref valueFromCurve, ref valueLastCurve);
		if (changeIndex == 1)
		{
			index = NextIndex(index, materialChain.Length);
		}
		materialCurrent.Lerp(materialDefault, materialChain[index],
			valueFromCurve);
		Color _emission_color = materialCurrent.color*Mathf.Lerp(emissionMinValue, emissionMaxValue, valueFromCurve);
		materialCurrent.SetColor("_EmissionColor", _emission_color);
	}

	/// <summary>
	/// Returns 1 when the value starts falling after rising (a peak), -1 when it starts rising
	/// after falling (a trough), and 0 otherwise. Update flips the sign for ChangeByMinPeak, so
	/// only the chosen turn becomes 1.
	/// </summary>
	private int CheckPeak(ScaledCurve currentCurve, ref float currentValue, ref float lastValue)
	{
		float tempLast = lastValue;
		currentValue = Mathf.Clamp(currentCurve.curve.Evaluate(Time.time/speed), 0f, 1f);
		lastValue = currentValue;
		if (!declineCurve)
		{
			if (currentValue < tempLast)
			{
				declineCurve = true;
				return 1;
			}
		}
		else
		{
			if (currentValue > tempLast)
			{
				declineCurve = false;
				return -1;
			}
		}
		return 0;
	}

	private int NextIndex(int currentIndex, int arrayLength)
	{
		currentIndex++;
		if (currentIndex == arrayLength)
		{
			return 0;
		}
		else
		{
			return currentIndex;
		}
	}
}
