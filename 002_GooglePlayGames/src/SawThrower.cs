/*
 * Launch throws a saw from point and restarts the cooldown. When that saw's mount is removed, the
 * sawBack clip plays. Fire only raises onFire.
 */
using UnityEngine;

public class SawThrower : Weapon
{
    public Transform point;
    public UnitAnimationClip sawBack;
	
    public override bool ready
    {
        get
        {
            return base.ready;
        }
    }

    [ContextMenu("Fire")]
    public override void Fire()
    {
		base.Fire();
    }
	
	public void Launch()
	{
		SawMount saw = mount.Instantiate(point.position, point.rotation, damage) as SawMount;
        saw.onRemove += OnMountRemove;
        Reload();
	}

    private void OnMountRemove(SawMount saw)
    {
        // Detaches the handler so that it does not stay attached to the removed saw.
        saw.onRemove -= OnMountRemove;
        sawBack.Play();
    }
}
