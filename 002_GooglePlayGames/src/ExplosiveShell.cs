/*
 * Flies a shell from where it is enabled along a quadratic Bezier arc to a ground point range
 * units ahead, over distance/speed seconds. It then hits every Hitable collider within
 * explosionRange with damage, plays its effects and sound, and returns itself and its trail to the
 * pool.
 */
using UnityEngine;

public class ExplosiveShell : SkillMount
{
	public Effect explosionEffect, spawnEffect;
	public AudioSource audioSource;
	public Trail trailPrefab;

	public float explosionRange = 1;
	public float range;
	public float speed;

	public Damage damage;

	Trail trail;

	QuadBez quadBez;
	float timer, time;

	float height
	{
		// Each read returns a new random value in [3, 4]; OnEnable reads it once to lift the arc's
		// middle control point.
		get { return Random.Range(3f, 4f); }
	}

	void OnEnable()
	{
		var landingPoint = position + forward * range;
		landingPoint.y = 0;
		quadBez = new QuadBez(position, Utils.Vector3Lerp(position, landingPoint, 0.5f) + Vector3.up * height, landingPoint);
		time = Vector3.Distance(landingPoint, position) / speed;

		timer = 0;

		trail = trailPrefab.Instantiate(position, rotation);
		trail.parent = goTransform;

		var effect = spawnEffect.Instantiate(position, rotation);
		effect.parent = goTransform;
	}

	void Update()
	{
		if ((timer += Time.deltaTime) > time)
			Explosion();
		else
		{
			// timer / time runs from 0 to 1, e.g. 1 s into a 2 s flight gives the curve's
			// midpoint.
			var nextPosition = quadBez.Interp(timer / time);
			LookAt(nextPosition);
			position = nextPosition;
		}
	}

	void Explosion()
	{
		var cldrs = Physics.OverlapSphere(position, explosionRange);
		foreach (var cldr in cldrs)
		{
			var hitable = cldr.GetComponent(typeof(Hitable)) as Hitable;
			if (hitable != null)
				hitable.Hit(damage);
		}

		explosionEffect.Instantiate(position, rotation);
		audioSource.Play();
		trail.Remove();
		Remove();
	}
}
