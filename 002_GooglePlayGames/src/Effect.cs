/*
 * Pooled visual effect: Instantiate takes a copy from the scene pool and activates it, OnEnable
 * resets the timer and runs Init, and FixedUpdate returns the object to the pool once
 * autoRemoveTime has elapsed.
 */
using UnityEngine;

public class Effect : AObject
{
	private float timer;

	public float autoRemoveTime = 1f;

	private void OnEnable()
	{
		this.timer = 0f;
		this.Init();
	}

	private void FixedUpdate()
	{
		// A zero or negative autoRemoveTime skips this check, so such an effect stays until Remove
		// is called.
		if (this.timer < this.autoRemoveTime)
		{
			this.timer += Time.deltaTime;
			if (this.timer >= this.autoRemoveTime)
			{
				this.Remove();
			}
		}
	}

	protected virtual void Init()
	{
	}

	public Effect Instantiate()
	{
		return this.Instantiate(Vector3.zero, Quaternion.identity);
	}

	public Effect Instantiate(Vector3 position, Quaternion rotation)
	{
		GameObject instance = SceneResources.Pop(base.gameObject, position, rotation);
		instance.SetActiveRecursively(true);
		return instance.GetComponent<Effect>();
	}

	public void Remove()
	{
		base.gameObject.SetActiveRecursively(false);
		base.parent = null;
		SceneResources.Push(base.gameObject);
	}
}
