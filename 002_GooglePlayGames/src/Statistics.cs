/*
 * End-of-mission screen. Setup fills in the title, time, kills, money and mission rewards, and
 * records success, which picks the complete or fail animation when the screen appears. OK loads
 * the menu scene, and disabling the screen unpauses play.
 */
using UnityEngine;

public class Statistics : UIScreenElement 
{
	public UIText titleLText;
	public UIText titleRText;
	public UIText timeText;
	public UIText killsText;
	public UIText moneyText;
	public UIContainer reward;
	public UIText rewardCashText;
	public UIText rewardExpText;
	public UIButton okButton;
	public UIAnimation completeAnimation;
	public UIAnimation failAnimation;
	
	bool status;
	
	public static Statistics current
	{
		get
		{
			var go = GameObject.FindWithTag("UIManager");
			// Found under the object tagged UIManager; null if that object is absent.
			return go != null ? go.GetComponentInChildren<Statistics>() : null;
		}
	}
	
	void Start () 
	{
		okButton.onClicked += (a) => { screen.Show("Loading"); Game.LoadLevelAsync(Scene.Menu); };
	}

	void OnDisable()
	{
		Game.pause = false;
	}

	public void Setup(bool status, float time, int kills, int cash, MissionInfo mission)
	{
		this.status = status;
		titleLText.text = LocalizationManager.GetCommonDataByKey("mission_text").title;
		titleRText.text = status ? LocalizationManager.GetCommonDataByKey("mission_complete_text").title : LocalizationManager.GetCommonDataByKey("mission_failed_text").title;
		// Time is rounded to a whole number, so 61.6 gives "62".
		timeText.text = string.Format("{0}", Mathf.RoundToInt(time));
		killsText.text = kills.ToString();
		moneyText.text = cash.ToString();
		// mission must be non-null; rewards show with a plus sign, e.g. a count of 50 gives "+50".
		rewardCashText.text = string.Format("+{0}", mission.moneyReward.count);
		rewardExpText.text = string.Format("+{0}", mission.expReward);
	}
	
	public override void ViewDidAppear ()
	{
		if (status)
		{
			completeAnimation.Play();
		}
		else
		{
			failAnimation.Play();
		}
	}
}
