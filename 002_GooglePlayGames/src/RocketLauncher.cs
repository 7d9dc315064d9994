/*
 * Fires the rockets one point at a time and splits the damage evenly across the points. Shots are
 * spaced by rocketLaunchDelay, and a full Reload follows the last one.
 */
using UnityEngine;

public class RocketLauncher : Weapon
{
    public float rocketLaunchDelay = 0.1f;
    public Transform[] points;

    private int rocketsMountCount;

	private void OnEnable()
	{
        Reload();
	}

    public override void Fire()
    {
        if (ready)
        {
            // The counter runs down from points.Length, so with 3 points the index goes 0, 1, 2.
            Transform point = points[(points.Length - rocketsMountCount) % points.Length];

            // With damage 9 and 3 points, each rocket deals 3.
            float dmg = damage/(points.Length>0 ? points.Length : 1);
            Rocket rocket = mount.Instantiate(point.position, point.rotation, dmg) as Rocket;

			rocket.Launch();
            base.Fire();
            rocketsMountCount--;
            if (rocketsMountCount > 0)
            {
                timer = rocketLaunchDelay;
            }
            else
            {
                Reload();
            }
        }
    }

    public override void Reload()
    {
        base.Reload();
        rocketsMountCount = points.Length;
    }
}
