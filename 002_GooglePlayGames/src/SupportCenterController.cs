/*
 * Every DELAY-tick fixed step, finds an unblocked support center within range of the player's unit
 * and makes it the active one. It raises a deactivation event for the previous center and an
 * activation event for the new one, but only when the choice changes.
 */
using UnityEngine;

public class SupportCenterController : AObject 
{
	private const int DELAY = 10;
	
	public SupportCenter[] supportCenters;
	public Player player;
	
	public SupportCenter activeSupportCenter
	{
		get; private set;
	}
	
	public event System.Action<SupportCenter> onSupportCenterBecameActive;
	public event System.Action<SupportCenter> onSupportCenterBecameDisactive;
	
	private void FixedUpdate()
	{
		if (GetTick(DELAY))
		{
			SetActiveSupportCenter(FindSupportCenters());
		}
	}
	
	private void SetActiveSupportCenter(SupportCenter supportCenter)
	{
		if (supportCenter != activeSupportCenter)
		{
			if (activeSupportCenter != null)
			{
				OnSupportCenterBecameDisactive(activeSupportCenter);
			}
			
			activeSupportCenter = supportCenter;
			
			if (supportCenter != null)
			{
				OnSupportCenterBecameActive(supportCenter);
			}
		}
	}
	
	private void OnSupportCenterBecameActive(SupportCenter supportCenter)
	{
		if (onSupportCenterBecameActive != null)
		{
			onSupportCenterBecameActive(supportCenter);
		}
	}
	
	private void OnSupportCenterBecameDisactive(SupportCenter supportCenter)
	{
		if (onSupportCenterBecameDisactive != null)
		{
			onSupportCenterBecameDisactive(supportCenter);
		}
	}
	
	/// <summary>
	/// Array order decides ties: the first unblocked center in range wins even when a later one is
	/// closer. With no unit or no match it returns null, which deactivates the current center.
	/// </summary>
	private SupportCenter FindSupportCenters()
	{
		Unit unit = player.unit;
		
		if (unit != null)
		{
			foreach (SupportCenter supportCenter in supportCenters)
			{
				if (!supportCenter.block && Utils.IsDistanceLow(supportCenter.position, unit.position, supportCenter.range))
				{
					return supportCenter;
				}
			}
		}
		
		return null;
	}
}
