/*
 * Drives several smooth progress bars, animating one bar by index or snapping all of them to one
 * value.
 */
using UnityEngine;

public class FractioProgressBar : MonoBehaviour
{
	public SmoothProgressBar[] progressBars;
	
	public void SetProgressForBar(int barIndex, float progress)
	{
		// Indices outside the array are ignored rather than throwing.
		if ((progressBars.Length > barIndex) && barIndex >= 0)
		{
			progressBars[barIndex].SetProgress(progress);
		}
	}
	
	public void Reset(float defaultValue)
	{
		foreach (SmoothProgressBar progressBar in progressBars)
		{
			progressBar.SetProgressWithoutSmooth(defaultValue);
		}
	}
}
