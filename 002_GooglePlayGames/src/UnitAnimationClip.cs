/*
 * Base component; subclasses start and stop their effect through Play and Stop.
 */
using UnityEngine;

public abstract class UnitAnimationClip : MonoBehaviour
{
	public abstract void Play();
	public abstract void Stop();
}
