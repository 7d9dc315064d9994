/*
 * Plays the shake animation of whichever instance last ran Start; Shake needs such an instance to
 * exist first.
 */
using UnityEngine;

public class CameraShaker : MonoBehaviour {
	private static Animation shakeAnimation;

	void Start () {
		shakeAnimation = animation;
	}

	public static void Shake () {
		shakeAnimation.Play ();
	}
}
