using System;
using UnityEngine;

/// <summary>
/// A range of floats edited in the inspector as min and max.
/// </summary>
[Serializable]
public class Interval {

	public float min;
	public float max;

	/// <summary>
	/// A range holding the single value, min and max both.
	/// </summary>
	public Interval(float value) {
		min = value;
		max = value;
	}

	public Interval(float min, float max) {
		this.min = min;
		this.max = max;
	}

	/// <summary>
	/// A new random value between min and max on every read.
	/// </summary>
	public float random {
		get {
			return UnityEngine.Random.Range(min, max);
		}
	}

	/// <summary>
	/// min at 0, max at 1, unclamped.
	/// </summary>
	public float Lerp(float t) {
		return min + (max - min) * t;
	}

	/// <summary>
	/// True when the value lies in the range, bounds included.
	/// </summary>
	public bool Include(float value) {
		return min <= value && value <= max;
	}

	public float Clamp(float value) {
		return Mathf.Clamp(value, min, max);
	}
}
