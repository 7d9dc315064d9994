/*
 * Sets the speed of each legacy animation state from timeScales, in iteration order; the list
 * needs at least as many entries as there are states.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimatioTimeScale : MonoBehaviour
{
  public List<float> timeScales;
  
	private void Awake()
  {
    if (animation != null)
    {
      int index = 0;
      foreach (AnimationState state in animation)
      {
        state.speed = timeScales[index++];
      }
    }
	}
}
