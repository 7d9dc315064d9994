/*
 * Every delay seconds, jumps to a random open bonus cell within radius of its current position.
 */
using UnityEngine;

public class CheckBonusMap : AObject 
{
	public BonusMap bonusMap;
	public float radius = 8;
	public float delay = 3;
	float timer;
	void Update()
	{
		if((timer -= Time.deltaTime) < 0)
		{
			timer = delay;
			position = bonusMap.GetRandomPoint(position, radius);
		}
	}
}
