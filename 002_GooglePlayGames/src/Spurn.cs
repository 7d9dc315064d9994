/*
 * Attack starts the kick, records the target and blocks the MultiGun. Hit applies the collision to
 * the target's Hitable, and FinishKick stops the animation and unblocks the gun. Hit needs Attack
 * to have set the target first.
 */
using UnityEngine;

public class Spurn : AObject
{
    public UnitAnimationClip kickAnimation;
	public CollisionEffect collision;
	public MultiGun multiGun;
	public Effect effect;
	
	private Collider target;
	
	public bool ready { get; private set; }	
	
	private void OnEnable()
	{
		ready = true;		
	}
	
	private void Start()
	{
		SetDamage();
	}

	public void Attack(Collider target)
	{
		kickAnimation.Play();
		this.target = target;
		ready = false;
		multiGun.block = true;		
	}
	
	public void Hit()
	{
		if (!target.gameObject.active) return;
		
		Hitable hitable = (Hitable)target.GetComponent(typeof(Hitable));
		if (hitable != null)
		{			
			collision.Apply(hitable);
			if (effect != null)
			{
				effect.Instantiate(position, rotation);
			}
		}	
	}
	
	public void FinishKick()
	{
		kickAnimation.Stop();
		ready = true;
		multiGun.block = false;
	}
	
	private void SetDamage()
	{
		// Kick damage is half the gun item's power, so a power of 20 gives 10. It only applies
		// when collision is a SimpleDamage, and multiGun.Init must have run before Start.
		SimpleDamage simpleDamage = collision as SimpleDamage;
		if (simpleDamage != null)
		{
			simpleDamage.damage = multiGun.use.power/2f;
		}
	}
}
