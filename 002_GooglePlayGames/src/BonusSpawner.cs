/*
 * Drops bonus containers at random free points inside an area from time to time, while the number
 * of live bonuses is under limit. After each wait drawn from delayInterval, it tries up to ten
 * random points, picks a bonus by weighted chance and subscribes to the container. bonusCount
 * rises only when the bonus actually spawns and falls when that bonus is removed.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class BonusSpawner : MonoBehaviour {
    private const float HEIGHT = 10;
    private const int MAX_LOOP_COUNT = 10;

	public SquareArea area;
	public BonusContainer bonusContainer;

	public LayerMask obstacleMask;

	public int limit = 5;
	public BonusDrop[] bonusDrops;

	public Interval delayInterval;
	private float spawnDelay;
	private int bonusCount;
	private float timer;
	
    void Start()
    {
        ResetTimer();
    }

	void FixedUpdate(){
		// Time.deltaTime inside FixedUpdate gives the fixed step. The timer resets even when the
		// limit is reached, so the next try waits a fresh random delay.
		if((timer += Time.deltaTime) > spawnDelay){
			ResetTimer();
			
			if(limit > bonusCount) {
                for (int i = 0; i < MAX_LOOP_COUNT; i++) {
                    Vector3 point = area.point;
                    // A point is free when a ray cast down from HEIGHT above it hits nothing on
                    // obstacleMask; if all ten tries are blocked, nothing spawns this cycle.
                    if (!Physics.Raycast(point + Vector3.up * HEIGHT, Vector3.down, HEIGHT, obstacleMask))
                    {
                        SpawnContainer(point);
                        break;
                    }
                }
            }

		}
	}
	
	void SpawnContainer (Vector3 point) {
		// Weighted pick over cumulative chances: with chances 0.5 and 0.3, a roll of 0.6 picks the
		// second drop and a roll of 0.9 picks none.
		float roll = Random.value;
		float weight = 0;
		foreach(BonusDrop bonusDrop in bonusDrops){
			weight += bonusDrop.chance;
			if(weight > roll){
				BonusContainer container = bonusContainer.Instantiate(point, Quaternion.identity);
                container.bonus = bonusDrop.bonus;
				container.onBonusSpawned += OnBonusSpawned;
				break;
			}
		}
	}
	
	void ResetTimer () {
		spawnDelay = delayInterval.random;
        timer = 0;
	}
	
	void OnBonusSpawned(BonusContainer container, Bonus bonus){
        container.onBonusSpawned -= OnBonusSpawned;
        bonus.onRemoved += OnBonusRemoved;
		bonusCount++;
	}
	
	void OnBonusRemoved(Bonus bonus){
        bonus.onRemoved -= OnBonusRemoved;
		bonusCount--;
	}
}
