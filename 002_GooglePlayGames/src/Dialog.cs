/*
 * Turns a dialog's button-set clicks, close-button clicks and appearance into events carrying the
 * dialog, plus the button index for set clicks; any event may have no listeners.
 */
using UnityEngine;
using System;

public class Dialog : UIScreenElement
{
	public UIButton closeButton;
	public UIButtonSet buttonSet;
	
	public event Action<Dialog> onShowed;
	public event Action<Dialog, int> onButtonClicked;
	public event Action<Dialog> onClosed;
	
	void Start()
	{
		RegisterEvents();
	}
	
	/// <summary>
	/// Virtual, so a subclass may override the wiring; Start calls it once.
	/// </summary>
	protected virtual void RegisterEvents()
	{
		buttonSet.onButtonClicked += OnButtonClicked;
		closeButton.onClicked += OnClosed;
	}
	
	void OnButtonClicked(UIButtonSet buttonSet, int index)
	{
		if (onButtonClicked != null)
		{
			onButtonClicked(this, index);
		}
	}
	
	void OnClosed(UIButton button)
	{
		if (onClosed != null)
		{
			onClosed(this);
		}
	}
	
	public override void ViewDidAppear ()
	{
		if (onShowed != null)
		{
			onShowed(this);
		}
	}
}
