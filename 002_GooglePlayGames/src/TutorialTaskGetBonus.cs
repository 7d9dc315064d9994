/*
 * A step that spawns one bonus at the task's position and completes once that bonus raises
 * onRemoved.
 */
using UnityEngine;

public class TutorialTaskGetBonus : TutorialTask {
    
    public Bonus bonusPrefab;

    public override void Init() {

        base.Init();

        Bonus bonus = bonusPrefab.Spawn(transform.position, Quaternion.identity, 1, gameObject);
        bonus.onRemoved += OnBonusRemoved;

    }

    private void OnBonusRemoved(Bonus bonus) {

        bonus.onRemoved -= OnBonusRemoved;
        Complete();

    }

}
