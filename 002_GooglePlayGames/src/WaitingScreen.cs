/*
 * Waiting overlay reached through a static instance set in Start. SetTimeout restarts its clock,
 * and while shown it raises onTimeout every frame once the time is reached.
 */
using System;
using UnityEngine;

public class WaitingScreen : UIScreenElement
{
	public UIText infoText;
	
	public event Action<WaitingScreen> onTimeout;
	
	public static WaitingScreen instance;
	
	float timer;
	float time;
	
	void Start()
	{
		instance = this;
	}
	
	void Update()
	{
		// The clock only runs while shown; with no timeout set, time is 0 and the event fires on
		// the first shown frame.
		if (!show)
			return;
		
		timer += Time.deltaTime;
		if (timer >= time)
		{
			if (onTimeout != null)
			{
				onTimeout(this);
			}
		}
	}
	
	public static void SetInfo(string text)
	{
		if(instance.infoText != null)
		{
		  instance.infoText.text = text;
		}
	}
	
	public static void SetTimeout(float time)
	{
		instance.timer = 0;
		instance.time = time;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
}
