/*
 * Spawns units in waves from WavesData. On each delay, while live units plus pending orders stay
 * under the limit, it orders the next affordable unit. When none can be afforded, it moves to the
 * next wave once the wave's time has run out or all units are gone. The wave start, wave end and
 * final completion are raised as events.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaveSpawner : UnitSpawner
{
	#region FIELDS

	public Spawner spawner;
	public Fraction fraction;

	public WavesData data;

	public SpawnArea spawnAreaPoint;
	private int spawnArea;

	private float timer;
	/// <summary>
	/// Orders placed but not yet delivered; they count toward the limit alongside live units.
	/// </summary>
	private int orderCount;
	private List<Target> units = new List<Target>();

	#endregion

	#region EVENTS

	public event System.Action<WaveSpawner> onWavesFinished;
	public event System.Action<WaveSpawner, int> onWaveStarted;
	public event System.Action<WaveSpawner, int> onWaveFinished;

	#endregion
	
	#region PROPERTY
	
	public int wavesCount
	{
		get{return data ? data.wavesCount : 0;}
	}
	
	public int waveIndex
	{
		get{return data ? data.waveIndex : 0;}
	}
	
	private int currentLimit
	{
		get{return units.Count + orderCount;}
	}
	
	#endregion

	#region SYSTEM METHODS

	void FixedUpdate ()
	{
		if(data == null) return;

		if((timer += Time.deltaTime) > data.delay)
		{
			// While the limit is reached the timer keeps growing, so a freed slot is filled on the
			// next physics step.
			if(data.limit > currentLimit)
			{
				float elapsed = timer;
				timer = 0;
				Unit unit = data.GetUnit();
				
				if(unit)
				{
					// A wave start is reported whenever the field is empty when a unit is ordered.
					if(currentLimit == 0) OnWaveStarted(data.waveIndex);

					Vector3 orderLocation = spawnAreaPoint.GetPoint();
					Order order = spawner.OrderUnit(unit, orderLocation);
					order.onOrderCompleted += OnOrderCompleted;
					orderCount++;
				}
				else if(data.UpdateTimer(elapsed) || currentLimit == 0)
				{
					// next wave
					if(data.NextWave())
					{
						// NextWave has already advanced, so the finished wave is one less than the
						// current index.
						OnWaveFinished(data.waveIndex - 1);
					}
					else
					{
						OnWavesFinished();
					}
				}
			}
		}
	}
	
	#endregion
	
	#region METHODS

	public void SetData (WavesData wavesData)
	{
		// Resets the data's wave index, spending and clock so the waves start again from the
		// first.
		data = wavesData;
		data.Reset();
	}

	private void OnWaveStarted (int index)
	{
		if(onWaveStarted != null) onWaveStarted(this, index);
	}

	private void OnWaveFinished (int index)
	{
		if(onWaveFinished != null) onWaveFinished(this, index);
	}

	private void OnWavesFinished ()
	{
		if(onWavesFinished != null) onWavesFinished(this);
	}

	private void OnUnitDestroyed (Target target)
	{
		target.onDestroyed -= OnUnitDestroyed;
		units.Remove(target);
	}
	
	private void OnOrderCompleted (Order order, Unit unit)
	{
		order.onOrderCompleted -= OnOrderCompleted;
		unit.onDestroyed += OnUnitDestroyed;
		units.Add(unit);
		OnUnitSpawned (unit);
		orderCount--;
	}
	
	#endregion
}
