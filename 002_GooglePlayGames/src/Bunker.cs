/*
 * Makes a target that registers with the fraction matching its tag and explodes once when its
 * armor is used up.
 */
using UnityEngine;

public class Bunker : Target
{
	#region FIELDS

	public UnitAnimationClip explosionAnimation;

	#endregion
	
	#region SYSTEM METHODS

	void Start ()
	{
		Fraction fraction = Fraction.Find(tag);
		if(fraction != null)
		{
			fraction.AddUnit(this);
		}
	}
	
	#endregion

	#region OVERRIDE METHODS

	public override void Hit (Damage damage)
	{
		float rate = armor.rate;
		armor.Apply(damage);
		OnHit();
		
		// The rate taken before the hit makes only the hit that crosses to zero explode; later
		// hits do not.
		if(rate > 0 && armor.rate <= 0)
		{
			Explosion();
		}
	}
	
	#endregion

	#region METHODS

	public void Explosion ()
	{
		OnDestroyed();

		// Without an explosion animation the object is reported destroyed but stays in the scene.
		if(explosionAnimation != null)
		{
			explosionAnimation.Play();
			
			Destroy(gameObject);
		}
	}

	#endregion
}
