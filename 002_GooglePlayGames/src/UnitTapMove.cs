/*
 * Tap-to-move: a tap or a double tap on a game object sends the unit toward the touched point, and
 * both are handled the same way. Init and Release show or hide the game object controller and add
 * or remove both subscriptions.
 */
using UnityEngine;

public class UnitTapMove : UnitMoveControl 
{
	public UIGameObjectController gameObjectController;

	public override void Init(UnitMoveControlDelegate unitMoveControlDelegate)
	{
		base.Init(unitMoveControlDelegate);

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
		gameObjectController.onGameObjectTap += OnGameObjectTap;
		gameObjectController.onGameObjectDoubleTap += OnGameObjectDoubleTap;

	}
	
	private void UnegisterGameObjectController(UIGameObjectController gameObjectController)
	{
		gameObjectController.onGameObjectTap -= OnGameObjectTap;
		gameObjectController.onGameObjectDoubleTap -= OnGameObjectDoubleTap;
	}
	
	private void OnGameObjectTap(GameObject tapped, Vector3 point)
	{
		if (unitMoveControlDelegate != null)
		{
			Unit unit = unitMoveControlDelegate.GetUnit();
			
			if (unit != null)
			{
				// The point's height is replaced by the unit's own so the goal lies level with the
				// unit; a tap at (5, 0, 2) with the unit at y 1 moves it toward (5, 1, 2).
				point.y = unit.position.y;
				
				unitMoveControlDelegate.UnitMove(point);
			}
		}
	}
	
	private void OnGameObjectDoubleTap(GameObject tapped, Vector3 point)
	{
		if (unitMoveControlDelegate != null)
		{
			Unit unit = unitMoveControlDelegate.GetUnit();
			
			if (unit != null)
			{
				point.y = unit.position.y;
				
				unitMoveControlDelegate.UnitMove(point);
			}
		}
	}
}
