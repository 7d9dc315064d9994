/*
 * Animates a required UIProgressBar toward a target over smooth seconds, or sets it instantly.
 */
using UnityEngine;

[RequireComponent(typeof(UIProgressBar))]
public class SmoothProgressBar : UIContainer
{
	UIProgressBar progressBarSource;
	
	float startProgress;
	float endProgress;
	float time;
	float timer;
	
	public float smooth = 1.0f;
	
	UIProgressBar progressBar
	{
		get
		{
			// Cached on first use; RequireComponent makes the lookup find one.
			if (progressBarSource == null)
			{
				progressBarSource = GetComponent<UIProgressBar>();
			}
			return progressBarSource;
		}
	}

	void Update()
	{
		if (timer < time)
		{
			timer += Time.deltaTime;
			progressBar.progress = Utils.Lerp(startProgress, endProgress, timer / time);
		}
	}
	
	public void SetProgress(float progress)
	{
		// Starting from the shown value lets a new target take over mid-animation without a jump.
		startProgress = progressBar.progress;
		endProgress = progress;
		timer = 0;
		time = smooth;
	}
	
	public void SetProgressWithoutSmooth(float progress)
	{
		progressBar.progress = progress;
		// Zeroing both stops any running lerp, so Update leaves the new value alone.
		time = timer = 0;
	}
}
