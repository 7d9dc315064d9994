/*
 * Instantiates effect at this object's position and rotation every delay seconds, first once delay
 * has passed, and skips this when effect is unset.
 */
using UnityEngine;

public class SpawnEffect : AObject 
{
    public GameObject effect;
    public float delay = 5f;

    float timer;

	void Update () 
    {
        timer += Time.deltaTime;
        if(timer > delay)
        {
            timer = 0f;

            if (effect != null)
            {
                Instantiate(effect, position, rotation);
            }
        }
	}
}
