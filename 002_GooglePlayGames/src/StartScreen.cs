/// <summary>
/// Pauses the game during an intro animation, then shows the "Game" screen. Unsubscribing before
/// subscribing keeps a single handler across reappearances, and disappearing unpauses.
/// </summary>
public class StartScreen : UIScreenElement
{
	public UIAnimation anim;
	
	public override void ViewDidAppear ()
	{
		Game.pause = true;
		anim.Play();
		anim.onFinished -= OnAnimFinished;
		anim.onFinished += OnAnimFinished;
	}
	
	void OnAnimFinished(UIAnimation uiAnimation)
	{
		screen.Show("Game");
	}
	
	public override void ViewDidDisappear()
	{
		Game.pause = false;
	}
	
	public void Show()
	{
		screen.Show("StartScreen");
	}
}
