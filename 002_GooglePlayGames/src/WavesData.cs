/*
 * Holds the wave definitions and tracks the current wave's index, spending and clock for
 * WaveSpawner. Each wave hands out units until its budget is spent.
 */
using UnityEngine;
using System;

public class WavesData : SpawnerData
{
	[System.Serializable]
	public class Wave
	{
		public Unit[] units;
		public int budget = 100;
		public float time = 40f;
		
		/// <summary>
		/// Scans from a random start, wrapping around, for the first unit at or under price. With
		/// prices 50, 30, 80, a price of 40 and a start at 2, it returns the 30 unit. It returns
		/// null when nothing fits.
		/// </summary>
		public Unit GetUnitWithPrice (int price)
		{
			int length = units.Length;
			
			if(length > 0)
			{
				int rndIndex = UnityEngine.Random.Range(0, length);
				
				for (int i = 0; i < length; i++)
				{
					Unit rndUnit = units[(rndIndex + i) % length];
					if(rndUnit.price <= price) return rndUnit;
				}
			}
			
			return null;
		}
	}

	#region FIELDS

	public Wave[] waves;
	private float timer;
	private int costs;

	public Interval spawnDelay;

	#endregion

	#region PROPERTY

	public int waveIndex {get; private set;}
	public int wavesCount {get { return waves.Length; }}

	public override float delay {
		get{
			// Interpolates by the share of waves passed: with 4 waves, wave index 2 gives 0.5.
			return spawnDelay.Lerp(waveIndex/ (float)waves.Length);
		}
	}

	#endregion

	#region METHODS
	public override Unit GetUnit ()
	{
		if(waveIndex < waves.Length)
		{
			Wave wave = waves[waveIndex];
			// Only the budget left in this wave is offered: with budget 100 and 70 spent, units up
			// to 30 qualify.
			Unit rndUnit = wave.GetUnitWithPrice(wave.budget - costs);
			
			if(rndUnit)
			{
				costs += rndUnit.price;
			}

			return rndUnit;
		}
		
		// Past the last wave no unit is returned.
		return null;
	}

	public bool UpdateTimer (float deltaTime)
	{
		Wave wave = waves[waveIndex];
		return (timer += deltaTime) > wave.time;
	}
	
	public bool NextWave ()
	{
		// On the last wave nothing changes and false is returned.
		if (waveIndex + 1 < waves.Length) 
		{
			timer = 0;
			costs = 0;
			++waveIndex;
			return true;
		} 
		else return false;
	}
	
	public void Reset ()
	{
		waveIndex = 0;
		costs = 0;
		timer = 0;
	}

	#endregion
}
