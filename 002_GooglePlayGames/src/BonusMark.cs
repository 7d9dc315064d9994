/*
 * Shows a border mark for the Bonus on the same object. On enable it subscribes to the bonus's
 * onRemoved event and adds its mark to the player's MarksController. On removal it unsubscribes
 * and removes the mark. The mark comes from the prefab pool the first time it is read.
 */
using UnityEngine;

[RequireComponent(typeof(Bonus))]
public class BonusMark : MonoBehaviour
{
    public TargetMark markPrefab;

    private Bonus bonusSource;
    private Bonus bonus
    {
        get
        {
            if (this.bonusSource == null)
            {
                this.bonusSource = this.GetComponent<Bonus>();
            }
            return this.bonusSource;
        }
    }

    private MarksController marksControllerSource;
    /// <summary>
    /// MarksController.current searches for the Player-tagged object, so the lookup is repeated on
    /// each read until it succeeds.
    /// </summary>
    private MarksController marksController
    {
        get
        {
            if (this.marksControllerSource == null)
            {
                this.marksControllerSource = MarksController.current;
            }
            return this.marksControllerSource;
        }
    }

    private TargetMark markSource;
    /// <summary>
    /// The first read takes a pooled copy of the prefab. It aims the copy at this object's first
    /// child MeshRenderer and at its transform.
    /// </summary>
    private TargetMark mark
    {
        get
        {
            if (this.markSource == null)
            {
                this.markSource = this.markPrefab.Instantiate<TargetMark>(Vector3.zero, Quaternion.identity);
                this.mark.targetRenderer = this.GetComponentInChildren<MeshRenderer>();
                this.mark.targetLocation = this.transform;
            }
            return this.markSource;
        }
    }

    private void OnEnable()
    {
        this.bonus.onRemoved += this.OnBonusRemoved;

        this.Register();
    }

    /// <summary>
    /// Unsubscribes itself, so one removal unregisters the mark only once.
    /// </summary>
    private void OnBonusRemoved(Bonus bonus)
    {
        bonus.onRemoved -= this.OnBonusRemoved;

        this.Unregister();
    }

    private void Register()
    {
        this.marksController.AddMark(this.mark);
    }

    private void Unregister()
    {
        this.marksController.RemoveMark(this.mark);
    }
}
