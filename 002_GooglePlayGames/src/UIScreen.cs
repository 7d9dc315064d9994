using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The screen state machine of a scene. Each named state lists the screen elements visible in it;
/// Show switches state and remembers the old one, Back returns to it. Only elements whose
/// visibility changes are told: ViewWillDisappear, hide, ViewDidDisappear for those leaving, then
/// ViewWillAppear, show, ViewDidAppear for those arriving. So a state that lists the elements of
/// another plus an overlay ("WaitingCash" = the shop + the waiting screen) leaves the shop alone.
/// </summary>
public class UIScreen : MonoBehaviour {

	[Serializable]
	public class State {
		public string name;
		public UIScreenElement[] elements;

		public State (string name, params UIScreenElement[] elements) {
			this.name = name;
			this.elements = elements;
		}
	}

	/// <summary>
	/// The screen of the loaded scene, set in Awake so that any Start can use it.
	/// </summary>
	public static UIScreen current;

	public State[] states;

	Stack<string> history = new Stack<string>();
	bool started = false;

	/// <summary>
	/// Null until the first Show.
	/// </summary>
	public string currentState {
		get;
		private set;
	}

	void Awake () {
		current = this;
	}

	void Start () {
		HideAll();
	}

	/// <summary>
	/// Every listed element starts hidden, without callbacks. Runs once, at Start or at the first
	/// Show, whichever comes first.
	/// </summary>
	void HideAll () {
		if (started) {
			return;
		}
		started = true;

		foreach (State each in states) {
			foreach (UIScreenElement element in each.elements) {
				element.show = false;
			}
		}
	}

	/// <summary>
	/// An unknown name is reported and changes nothing.
	/// </summary>
	public void Show (string name) {
		if (Find(name) == null) {
			Debug.LogWarning("UIScreen: no state " + name);
			return;
		}

		if (currentState != null) {
			history.Push(currentState);
		}
		Switch(name);
	}

	/// <summary>
	/// Returns to the state before the current one; does nothing when there is none.
	/// </summary>
	public void Back () {
		if (history.Count > 0) {
			Switch(history.Pop());
		}
	}

	State Find (string name) {
		foreach (State each in states) {
			if (each.name == name) {
				return each;
			}
		}
		return null;
	}

	/// <summary>
	/// The state changes before any callback runs, so a callback that shows another state (the shop
	/// showing "WaitingCash" as it appears) starts from this one.
	/// </summary>
	void Switch (string name) {
		HideAll();

		State oldState = currentState != null ? Find(currentState) : null;
		State newState = Find(name);
		List<UIScreenElement> oldElements = new List<UIScreenElement>(oldState != null ? oldState.elements : new UIScreenElement[0]);
		List<UIScreenElement> newElements = new List<UIScreenElement>(newState.elements);

		currentState = name;

		foreach (UIScreenElement element in oldElements) {
			if (!newElements.Contains(element)) {
				element.ViewWillDisappear();
				element.show = false;
				element.ViewDidDisappear();
			}
		}

		foreach (UIScreenElement element in newElements) {
			if (!oldElements.Contains(element)) {
				element.ViewWillAppear();
				element.show = true;
				element.ViewDidAppear();
			}
		}
	}
}
