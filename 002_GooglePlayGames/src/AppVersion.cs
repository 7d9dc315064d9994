/*
 * Keeps the stored app version, the completed-mission count and the rate-me flag in PlayerPrefs.
 * In Awake, if the component's currentNumber is higher than the stored version, it stores the new
 * version and resets the other two.
 */
using UnityEngine;

public class AppVersion : MonoBehaviour 
{
	public const string KEY = "AppVersion";
	public const string RATE_ME_DIALOG_KEY = "RateMeDialog";
	public const string COMPLETED_MISSIONS_KEY = "CompletedMissions";
	
	public float currentNumber = 1;
	
	public static float number
	{ 
		get
		{
			// Defaults to 1 when nothing is stored, so a currentNumber of 1 never triggers a reset
			// on a first run.
			return PlayerPrefs.GetFloat(KEY, 1);
		}
		set
		{
			PlayerPrefs.SetFloat(KEY, value);
		}		
	}
	
	public static int completedMissions
	{
		get
		{
			return PlayerPrefs.GetInt(COMPLETED_MISSIONS_KEY, 0);
		}
		set
		{
			PlayerPrefs.SetInt(COMPLETED_MISSIONS_KEY, value);
		}
	}
	
	public static bool rateMeDialog
	{
		get
		{
			// A missing key reads as false.
			return PlayerPrefs.HasKey(RATE_ME_DIALOG_KEY) ? PlayerPrefs.GetInt(RATE_ME_DIALOG_KEY) > 0 : false;
		}
		set
		{
			PlayerPrefs.SetInt(RATE_ME_DIALOG_KEY, value ? 1 : 0);
		}
	}
	
	void Awake()
	{
		if(currentNumber > number)
			ResetVersionConfig();
	}
	
	void ResetVersionConfig()
	{
		Debug.Log("ResetVersionConfig");
		number = currentNumber;
		completedMissions = 0;
		rateMeDialog = false;
	}
}
