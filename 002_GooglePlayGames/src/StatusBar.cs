/*
 * Displays money, experience and level on status bar widgets; values are pushed in through
 * write-only properties and SetExp.
 */
using UnityEngine;

public class StatusBar : MonoBehaviour {
	public UILinearProgressBar expBar;
	public UIText levelText;

	public int moneyCash {
		set {
			moneyCashText.text = value.ToString();
		}
	}

	public int moneyMedals {
		set {
			moneyMedalsText.text = value.ToString();
		}
	}
	
	public void SetExp(int levelExp, int levelExpGap) {
		if (expBar != null) {
			// Fraction of the level gap reached: 30 of 120 gives 0.25; a gap of zero gives
			// Infinity or NaN rather than throwing.
			expBar.progress = levelExp/(float)levelExpGap;
		}
	}
	
	public int level {
		set {
			if (levelText != null) {
				string title = LocalizationManager.GetCommonDataByKey("level_text").title;
				// The localized prefix is placed directly before the number, so "Level " and 7
				// give "Level 7".
				levelText.text = string.Format("{0}{1}", title, value);
			}
		}
	}
	
	public UIText moneyCashText;
	public UIText moneyMedalsText;
}
