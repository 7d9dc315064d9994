/*
 * Defines the base for a delivery order that creates a unit at a location. It calls
 * onOrderCompleted with that unit once it is ready.
 */
using UnityEngine;
using System;

public abstract class Order : MonoBehaviour
{
	#region FIELDS

	/// <summary>
	/// A public delegate field; subscribers in these spawners remove themselves in their handler.
	/// </summary>
	public Action<Order, Unit> onOrderCompleted;

	#endregion
	
	#region METHODS

	public abstract Order Create(Unit unit, Vector3 location);

	public virtual int price
	{
		get{return 0;}
	}
	
	public void Complete (Unit unit)
	{
		if(onOrderCompleted != null) onOrderCompleted(this, unit);
	}
	#endregion

}
