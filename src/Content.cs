/*
 * Unity component exposing four public sprite arrays in the Inspector, with no logic.
 */
using UnityEngine;

public class Content : MonoBehaviour {
	public Sprite[] numbers;
    public Sprite[] gold_numbers;
    public Sprite[] names;
    public Sprite[] error;
	
}
