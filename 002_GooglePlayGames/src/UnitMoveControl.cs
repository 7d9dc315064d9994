/*
 * Init stores the delegate a move scheme drives and Release clears it; each move scheme checks the
 * delegate before acting.
 */
using UnityEngine;

public class UnitMoveControl : AObject 
{
	public UnitMoveControlDelegate unitMoveControlDelegate
	{
		get; private set;
	}
	
	public virtual void Init(UnitMoveControlDelegate unitMoveControlDelegate)
	{
		this.unitMoveControlDelegate = unitMoveControlDelegate;
	}
	
	public virtual void Release()
	{
		unitMoveControlDelegate = null;
	}
}
