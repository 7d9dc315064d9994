/*
 * Every delay seconds, spawns effect at a random point on the horizontal disc of radius raduis
 * around the object.
 */
using UnityEngine;

public class ParticleTest : AObject {

	public Effect effect;
	public float raduis;
	public float delay;
	float timer;
	
	Vector3 randomPoint {
		get {
			Vector2 area = Random.insideUnitCircle * raduis;
			return position + new Vector3(area.x, 0, area.y);
		}
	}
	
	void Update () {
		if((timer += Time.deltaTime) > delay) {
			effect.Instantiate(randomPoint, Quaternion.identity);
			timer = 0;
		}
	}
}
