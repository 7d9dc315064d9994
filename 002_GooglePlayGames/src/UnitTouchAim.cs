/*
 * Touch-drag aiming: while a touch moves over a game object, the unit aims from its position
 * toward the touched point and fires, and a tap stops firing. Init and Release show or hide the
 * game object controller and manage the move and tap subscriptions.
 */
using UnityEngine;

public class UnitTouchAim : UnitAimControl 
{
	public UIGameObjectController gameObjectController;
	
	public override void Init(UnitAimControlDelegate unitAimControlDelegate)
	{
		base.Init(unitAimControlDelegate);
		
		gameObjectController.show = true;
		
		RegisterGameObjectController(gameObjectController);
	}
	
	public override void Release()
	{
		base.Release();
		
		gameObjectController.show = false;
		
		UnegisterGameObjectController(gameObjectController);
	}
	
	private void RegisterGameObjectController(UIGameObjectController gameObjectController)
	{
		gameObjectController.onGameObjectMove += OnGameObjectMove;
		gameObjectController.onGameObjectTap += OnGameObjectTap;	
	}
	
	private void UnegisterGameObjectController(UIGameObjectController gameObjectController)
	{
		gameObjectController.onGameObjectMove -= OnGameObjectMove;	
		gameObjectController.onGameObjectTap -= OnGameObjectTap;	
	}
	
	private void OnGameObjectMove(GameObject touched, Vector3 point)
	{
		if (unitAimControlDelegate != null)
		{
			Unit unit = unitAimControlDelegate.GetUnit();
					
			if (unit != null)
			{
				// The aim vector keeps the height difference, unlike the schemes that flatten y; a
				// touch at (3, 0, 4) with the unit at (0, 1, 0) aims along (3, -1, 4).
				unitAimControlDelegate.UnitAim(point - unit.position);
				unitAimControlDelegate.UnitFire(true);
			}
			
		}
	}
	
	private void OnGameObjectTap(GameObject tapped, Vector3 point)
	{
		if (unitAimControlDelegate != null)
		{
			Unit unit = unitAimControlDelegate.GetUnit();
			
			if (unit != null)
			{
				unitAimControlDelegate.UnitFire(false);
			}
		}
	}
}
