/*
 * Blinks the target on every armor change. When lowHealthAlarm is set and armor falls below
 * lowHealthAlarmLevel, it switches to a repeating, slower blink and keeps one alarm effect alive
 * until armor rises again.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetBlinking : ObjectBlinking
{
  public Target target;
  public Effect lowHealthAlarmEffectPrefab;
  public bool lowHealthAlarm = false;
  private Effect lowHealthAlarmEffect;
  public float lowHealthAlarmLevel = 0.2f;
  public float lowHealthAlarmBlinkTime = 0.3f;
  
  private void Start()
  {
    target.armor.onChanged += OnArmorChanged;
  }
  
  private void OnEnable()
  {
    colorComponent.time = blinkTime;
    colorComponent.oneShot = true;
  }

  private void OnArmorChanged(Armor armor)
  {
    CheckHealth();
  }

  private void CheckHealth()
  {
    // Godlike armor gets no blink at all.
    if (target.armor.type == Armor.Type.godlike)
      return;

    // For example, a rate of 0.15 under the default level of 0.2 takes this branch.
    if (lowHealthAlarm && target.armor.rate < lowHealthAlarmLevel)
    {
      colorComponent.time = lowHealthAlarmBlinkTime;
      colorComponent.oneShot = false;
      emitter.Emit();
      
      // The effect is created only once, so repeated hits while health is low do not stack
      // effects.
      if (lowHealthAlarmEffect == null)
        lowHealthAlarmEffect = lowHealthAlarmEffectPrefab.Instantiate();
    }
    else
    {
      if (lowHealthAlarmEffect != null)
      {
        lowHealthAlarmEffect.Remove();
        lowHealthAlarmEffect = null;
      }

      colorComponent.time = blinkTime;
      colorComponent.oneShot = true;
      emitter.Emit();
    }
  }
}
