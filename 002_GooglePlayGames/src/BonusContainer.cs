/*
 * Runs a pooled bonus container: it plays its animations, spawns its bonus shortly before the
 * animation ends, then returns itself to the SceneResources pool. Instantiate pops and activates a
 * copy, activation runs OnEnable, OnEnable schedules Ready, and Ready spawns the bonus, notifies
 * listeners and schedules Remove.
 */
using UnityEngine;

public class BonusContainer : AObject {

	public Effect landedEffect;
	public Animation[] animations;
	public MeshRenderer meshRenderer;
    public AudioSource audioSource;
	public float delay = 1f;
	
	public Bonus bonus;

	public event System.Action<BonusContainer, Bonus> onBonusSpawned;

	public BonusContainer Instantiate (Vector3 position, Quaternion rotation) {
		GameObject go = SceneResources.Pop(gameObject, position, rotation);
		go.SetActiveRecursively(true);
		return go.GetComponent<BonusContainer>();
	}

	void OnEnable () {
		foreach(Animation animation in animations){
			animation.Play();
		}
		// The wait uses this object's own Animation clip, not the loop variable: a 3 s clip with
		// delay 1 runs Ready at 2 s and Remove at 3 s.
		Invoke ("Ready", animation.clip.length - delay);
	}

	void Ready () {
		Bonus bonus = this.bonus.Spawn(position, rotation, 1f, gameObject);

		if (onBonusSpawned != null) {
			onBonusSpawned(this, bonus);
		}

		if(meshRenderer.isVisible){
			landedEffect.Instantiate(position, rotation);
            audioSource.Play();
		}
		
		Invoke("Remove", delay);
	}

	public void Remove () {
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
}
