/*
 * Base for aim input schemes: Init stores the delegate the scheme drives and Release clears it,
 * while the aim manager is read from AimManager.current on first use and then cached.
 */
using UnityEngine;

public class UnitAimControl : AObject
{
	private AimManager aimManagerCache;
	
	public UnitAimControlDelegate unitAimControlDelegate
	{
		get; private set;
	}
	
	protected AimManager aimManager
	{
		get
		{
			if (aimManagerCache == null)
			{
				aimManagerCache = AimManager.current;
			}
			return aimManagerCache;
		}
	}
	
	public virtual void Init(UnitAimControlDelegate unitAimControlDelegate)
	{
		this.unitAimControlDelegate = unitAimControlDelegate;
	}
	
	public virtual void Release()
	{
		unitAimControlDelegate = null;
	}
}
