using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A row of buttons reported as one: onButtonClicked gives the index of the clicked button.
/// </summary>
public class UIButtonSet : MonoBehaviour {

	public List<UIButton> buttons;

	public event Action<UIButtonSet, int> onButtonClicked;

	void Start () {
		foreach (var each in buttons) {
			each.onClicked += OnButtonClicked;
		}
	}

	void OnButtonClicked (UIButton button) {
		if (onButtonClicked != null) {
			onButtonClicked(this, buttons.IndexOf(button));
		}
	}
}
