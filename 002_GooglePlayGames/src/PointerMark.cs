/*
 * A pooled marker that registers with PointersController while enabled and owns one pooled
 * PointerArrow parented to a targeter transform. Instantiate and Remove take it from and return it
 * to SceneResources. OnEnable and OnDisable keep that registration and the view renderer in step
 * with activation. UpdatePointer turns the arrow toward this mark's position.
 */
using UnityEngine;

public class PointerMark : AObject
{
	public PointerArrow arrowPrefab;
	public MeshRenderer view;
	
	private Transform targeter;
	
	public PointerArrow arrow
	{
		get; private set;
	}
	
	public PointerMark Instantiate(Vector3 position, Quaternion rotation)
	{
		GameObject instance = SceneResources.Pop(gameObject, position, rotation);
		instance.SetActiveRecursively(true);
		return instance.GetComponent<PointerMark>();
	}
	
	public void Remove()
	{
		gameObject.SetActiveRecursively(false);
		
		SceneResources.Push(gameObject);
	}
	
	private void OnEnable()
	{
		if (view != null)
		{
			view.enabled = true;
		}
		PointersController.AddMark(this);
	}
	
	private void OnDisable()
	{
		// Disabling returns the arrow and forgets it, so the next Setup starts without one;
		// clearing parent detaches it from the targeter first.
		if (arrow != null)
		{
			arrow.Remove();
			arrow.parent = null;
			arrow = null;
		}
		if (view != null)
		{
			view.enabled = false;
		}
		PointersController.RemoveMark(this);	
	}
	
	public void Setup(Transform targeter)
	{
		// Each call takes a new arrow from arrowPrefab and hands the earlier one back to the pool.
		if (arrow != null)
		{
			arrow.Remove();
			arrow.parent = null;
		}
		arrow = arrowPrefab.Instantiate(targeter.position, Quaternion.identity);
		arrow.parent = targeter;
		
		if (view != null)
		{
			view.enabled = true;
		}
	}
	
	public void UpdatePointer()
	{
		if (arrow != null)
		{
			arrow.LookAt(position);
		}
	}
}
