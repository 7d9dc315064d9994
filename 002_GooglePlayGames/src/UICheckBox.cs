using UnityEngine;
using System;

/// <summary>
/// A box that flips between unchecked and checked when a finger that began on it lifts inside its
/// bound, then raises onClicked. states[0] shows while unchecked and states[1] while checked.
/// </summary>
public class UICheckBox : UILayer {

	public const int STATES = 2;

	public UIElement[] states = new UIElement[STATES];

	bool checkedFlag = false;
	bool isPressed = false;

	/// <summary>
	/// Raised after the change, with the check box itself.
	/// </summary>
	public event Action<UICheckBox> onClicked;

	public override bool show {
		get {
			return base.show;
		}
		set {
			base.show = value;
			UpdateStates();
		}
	}

	/// <summary>
	/// Setting it from code changes the look but raises no event.
	/// </summary>
	public bool isChecked {
		get {
			return checkedFlag;
		}
		set {
			checkedFlag = value;
			UpdateStates();
		}
	}

	void UpdateStates () {
		int state = checkedFlag ? 1 : 0;
		for (int i = 0; i < states.Length; i++) {
			if (states[i] != null) {
				states[i].show = show && i == state;
			}
		}
	}

	void OnClicked () {
		if (onClicked != null) {
			onClicked(this);
		}
	}

	#region UILayer

	public override bool SetEvent (UITouch touch) {
		switch (touch.phase) {
			case TouchPhase.Began:
				isPressed = true;
				return true;

			case TouchPhase.Ended:
				if (isPressed) {
					isPressed = false;
					if (bound.Contains(touch.ray.origin)) {
						isChecked = !checkedFlag;
						OnClicked();
					}
					return true;
				}
				return false;

			case TouchPhase.Canceled:
				if (isPressed) {
					isPressed = false;
					return true;
				}
				return false;
		}

		return isPressed;
	}

	#endregion
}
