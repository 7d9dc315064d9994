/*
 * Base class for pickups pooled through SceneResources. Spawn asks the subclass for an amount with
 * GetCount and pops a copy only when that amount is positive. On each FixedUpdate the copy expires
 * after lifeTime, where zero means never. It is also removed when the player's unit comes within
 * range and Pickup returns true. Remove notifies onRemoved, runs RemoveBonus, then deactivates the
 * object and pushes it back to the pool.
 */
using UnityEngine;

public class Bonus : AObject 
{
	public float lifeTime;
	public float range;
	public Effect effect;
	
	protected Unit unit
	{
		get
		{
			if(unitCache == null)
			{
				unitCache = Player.current.unit;
			}
			
			return unitCache;
		}
	}
	
	Unit unitCache;
	public event System.Action<Bonus> onRemoved;
	
	protected float value;
	
	float timer;
	
	void OnEnable()
	{
		// A pooled copy that is reused after Push starts its lifetime again from zero.
		timer = 0;
	}
	
	void FixedUpdate()
	{
		CheckLifetime();
		CheckCollision();
	}
		
	protected void CheckCollision()
	{
		if(unit != null
		  && Utils.IsDistanceLow(unit.position, this.position, range))
		{
			if(Pickup() == true)
			{
				effect.Instantiate(position, Quaternion.identity);
				Remove();
			}
		}
	}
	
		
	void CheckLifetime()
	{
		if(lifeTime > 0)
		{
			if((timer += Time.deltaTime) >= lifeTime)
			{
				Remove();
			}
		}
	}
	
	protected virtual float GetCount(GameObject dropper, float rate) {
		return rate;
	}
	
	protected virtual bool Pickup()
	{
		return true;
	}
	
	protected virtual void RemoveBonus () {
		
	}
	
	public Bonus Spawn(Vector3 position, Quaternion rotation, float rate, GameObject dropper)
	{
		float count = GetCount(dropper, rate);
		if(count > 0)
		{
			Bonus bonus = Instantiate(position, rotation);
			bonus.value = count;
			return bonus;
		}
		
		return null;
	}
	
	public Bonus Instantiate(Vector3 position, Quaternion rotation)
	{
		GameObject copy = SceneResources.Pop(gameObject, position, rotation);
		copy.SetActiveRecursively(true);
		return copy.GetComponent<Bonus> ();
	}
	
	public void Get()
	{
		// Unlike CheckCollision, this removes the bonus whatever Pickup returns, and no effect
		// plays.
		Pickup();
		Remove();
	}
	
	public void Remove()
	{
		if(onRemoved != null) onRemoved(this);
		RemoveBonus();
		
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
}
