using System;

/// <summary>
/// A button held down rather than clicked: onPressed when a finger lands on it, onReleased when
/// that finger lifts or the button is hidden or disabled under it.
/// </summary>
public class UIRepeatButton : UIButton {

	public event Action<UIRepeatButton> onPressed;
	public event Action<UIRepeatButton> onReleased;

	protected override void Press () {
		base.Press();
		if (onPressed != null) {
			onPressed(this);
		}
	}

	protected override void Release () {
		base.Release();
		if (onReleased != null) {
			onReleased(this);
		}
	}
}
