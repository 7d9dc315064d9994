/*
 * Shows health as a bar rate and, if assigned, a truncated number: rate 0.456 with max 200 gives
 * "91".
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
	public UILinearProgressBar bar;
	public UIText healthText;
	
	public void SetHealth(float rate, float max)
	{
		if (healthText != null)
		{
			healthText.text = string.Format("{0}", (int)(rate * max));
		}
		
		bar.progress = rate;
	}
}
