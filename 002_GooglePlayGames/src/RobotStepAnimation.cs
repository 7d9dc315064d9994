/*
 * Each step method spawns particles from the spawner on that side and plays stepSoundEffect at
 * this object's position with no rotation.
 */
using UnityEngine;

public class RobotStepAnimation : MonoBehaviour
{
  public ManualParticleSpawner leftSpawner;
  public ManualParticleSpawner rightSpawner;
  public Effect stepSoundEffect;

  public void LeftStep()
  {
    leftSpawner.SpawnParticles();
    stepSoundEffect.Instantiate(transform.position, Quaternion.identity);
  }

  public void RightStep()
  {
    rightSpawner.SpawnParticles();
    stepSoundEffect.Instantiate(transform.position, Quaternion.identity);
  }
}
