/*
 * Stores an achievement's progress in PlayerPrefs under a key built from the GameObject name,
 * clamped to 0–1, and notifies subscribers whenever UpdateProgress runs.
 */
using UnityEngine;

public class Achievement : MonoBehaviour
{
	public string iosID;
	public string androidID;

	public string platformId { get { return androidID; } }

	public float progress
	{
		// A missing key reads as 0, so progress restarts after Reset.
		get { return PlayerPrefs.HasKey(id) ? PlayerPrefs.GetFloat(id) : 0f; }
		set { PlayerPrefs.SetFloat(id, Mathf.Clamp01(value)); }
	}

	/// <summary>
	/// Exact comparison, so only a clamped value of 1 or more completes.
	/// </summary>
	public bool completed { get { return progress == 1f; } }

	public event System.Action<Achievement> onProgressUpdated;

	protected string id { get { return string.Format("ach.{0}", name); } }

	public void UpdateProgress (float value)
	{
		progress = value;
		if (onProgressUpdated != null)
		{
			onProgressUpdated(this);
		}
	}

	public virtual void Reset ()
	{
		PlayerPrefs.DeleteKey(id);
	}
}
