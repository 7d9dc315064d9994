using UnityEngine;
using System;

/// <summary>
/// Plays a UI animation and raises onFinished when it has run its length. Time is real time, so
/// intros that play while the game is paused still finish. Subscribers are kept between plays.
/// </summary>
public class UIAnimation : MonoBehaviour {

	/// <summary>
	/// Seconds the animation lasts when there is no Animation component beside it; with one, its
	/// clip's length is used.
	/// </summary>
	public float length = 1.0f;

	public event Action<UIAnimation> onFinished;

	bool isPlaying = false;
	float finishTime;

	/// <summary>
	/// Playing again restarts the animation; onFinished is raised once, at the end of the last play.
	/// </summary>
	public void Play () {
		float duration = length;
		if (animation != null) {
			animation.Play();
			duration = animation.clip.length;
		}
		finishTime = Time.realtimeSinceStartup + duration;
		isPlaying = true;
	}

	void Update () {
		if (isPlaying && Time.realtimeSinceStartup >= finishTime) {
			isPlaying = false;
			if (onFinished != null) {
				onFinished(this);
			}
		}
	}
}
