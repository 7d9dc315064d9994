/*
 * Tracks a fuel tank that fills at tankRefuelSpeed per second while below capacity and empties all
 * at once when unloaded, reporting each change with its delta to listeners.
 */
using System;
using UnityEngine;

public class Truck: Unit {

	public float tankMaxVolume = 100;
	public float tankRefuelSpeed = 20;
	public bool refuled;
	public Effect unloadTankEffect;

	float volume;

	public event Action<Truck, float> onTankVolumeChanged;

	public float tankVolume {
		get { return volume; }
		set {
			float oldVolume = volume;
			volume = value;
			float deltaVolume = volume - oldVolume;
			if (onTankVolumeChanged != null)
				onTankVolumeChanged(this, deltaVolume);
		}
	}

	public float tankVolumeRate {
		get { return Mathf.Clamp(tankVolume / tankMaxVolume, 0, 1); }
	}

	public override void Init() {
		ResetTank();
	}

	public override void Hit(Damage damage) {
		base.Hit(damage);
		// A hit while the truck carries any fuel marks it as refueled.
		if (tankVolumeRate > 0)
			refuled = true;
	}

	public int LoadTank(float deltaTime) {
		if (tankVolumeRate < 1) {
			float delta = deltaTime * tankRefuelSpeed;
			tankVolume += delta;
			// Returns the truncated amount; for example, 0.02 s at 20 per second adds 0.4 but
			// returns 0.
			return (int)delta;
		}
		refuled = true;
		return 0;
	}

	public float UnloadTank() {
		float unloadedVolume = tankVolume;
		if (unloadedVolume > 0) {
			unloadTankEffect.Instantiate(position, rotation);
			ResetTank();
		}
		return unloadedVolume;
	}

	void ResetTank() {
		tankVolume = 0;
		refuled = false;
	}
}
