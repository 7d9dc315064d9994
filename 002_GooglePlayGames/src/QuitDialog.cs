/*
 * Quit confirmation: yes closes the application, and no returns to the previous screen.
 */
using UnityEngine;

public class QuitDialog : UIScreenElement
{
	public UIButton yesBtn;

	public UIButton noBtn;

	private void Start()
	{
		this.yesBtn.onClicked += delegate(UIButton button)
		{
			Application.Quit();
		};
		this.noBtn.onClicked += delegate(UIButton button)
		{
			base.screen.Back();
		};
	}
}
