using UnityEngine;

/// <summary>
/// Counts game time from 0 up to a set length, on its own GameObject made by Create. It counts in
/// FixedUpdate, so it stops while the game is paused through Time.timeScale, and it can also be
/// paused on its own.
/// </summary>
public class Timer : MonoBehaviour {

	float time;
	bool paused;

	/// <summary>
	/// Seconds counted since the last start; it stops at the length.
	/// </summary>
	public float current { get; private set; }

	/// <summary>
	/// Progress from 0 to 1; a timer of no length is complete.
	/// </summary>
	public float rate {
		get { return time > 0 ? Mathf.Clamp01(current / time) : 1; }
	}

	/// <summary>
	/// A timer that is already complete, to be started later with SetTime.
	/// </summary>
	public static Timer Create() {
		return Create(0);
	}

	/// <summary>
	/// A timer that starts now and runs for time seconds.
	/// </summary>
	public static Timer Create(float time) {
		GameObject go = new GameObject("Timer");
		Timer timer = go.AddComponent<Timer>();
		timer.SetTime(time);
		return timer;
	}

	/// <summary>
	/// Starts again from 0 with a new length.
	/// </summary>
	public void SetTime(float time) {
		this.time = time;
		current = 0;
		paused = false;
	}

	public void Pause(bool pause) {
		paused = pause;
	}

	void FixedUpdate() {
		if (!paused && current < time) {
			current += Time.deltaTime;
			if (current > time)
				current = time;
		}
	}
}
