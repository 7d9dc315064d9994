using UnityEngine;
using System;

/// <summary>
/// A button that shows one child element per state. It looks pressed while a finger that began on
/// it is inside its bound, and raises onClicked when that finger lifts inside the bound.
/// </summary>
public class UIButton : UILayer {

	public enum State {
		Normal,
		Pressed,
		Disabled
	}

	public const int STATES = 3;

	public UIElement[] states = new UIElement[STATES];
	public State state = State.Normal;

	bool isDisabled = false;
	bool isPressed = false;

	/// <summary>
	/// Raised with the button itself.
	/// </summary>
	public event Action<UIButton> onClicked;

	public override bool show {
		get {
			return base.show;
		}
		set {
			// A button hidden under a finger lets go of it, without a click.
			if (!value && isPressed) {
				Release();
			}
			base.show = value;
			// STATES hides every state element but keeps the stored state for the next show.
			SetState(value ? state : (State)STATES);
		}
	}

	/// <summary>
	/// A disabled button shows its Disabled look and takes no touches.
	/// </summary>
	public bool disable {
		get {
			return isDisabled;
		}
		set {
			if (value && isPressed) {
				Release();
			}
			isDisabled = value;
			SetState(isDisabled ? State.Disabled : State.Normal);
		}
	}

	public void SetState (State state) {
		for (int i = 0; i < states.Length; i++) {
			if (states[i] != null) {
				states[i].show = show && i == (int)state;
			}
		}

		if ((int)state < STATES) {
			this.state = state;
		}
	}

	protected virtual void Press () {
		isPressed = true;
		SetState(State.Pressed);
	}

	protected virtual void Release () {
		isPressed = false;
		SetState(State.Normal);
	}

	void OnClicked () {
		if (onClicked != null) {
			onClicked(this);
		}
	}

	#region UILayer

	public override bool Contains (Ray ray) {
		return !isDisabled && base.Contains(ray);
	}

	/// <summary>
	/// Takes a finger that begins on it and every later event of that finger; the layers above hand
	/// those straight back here.
	/// </summary>
	public override bool SetEvent (UITouch touch) {
		switch (touch.phase) {
			case TouchPhase.Began:
				Press();
				return true;

			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				if (isPressed) {
					// Sliding off shows the normal look; sliding back shows pressed again.
					SetState(bound.Contains(touch.ray.origin) ? State.Pressed : State.Normal);
				}
				return isPressed;

			case TouchPhase.Ended:
				if (isPressed) {
					Release();
					if (bound.Contains(touch.ray.origin)) {
						OnClicked();
					}
					return true;
				}
				return false;

			case TouchPhase.Canceled:
				if (isPressed) {
					Release();
					return true;
				}
				return false;
		}

		return false;
	}

	#endregion
}
