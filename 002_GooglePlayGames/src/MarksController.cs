/*
 * Keeps the list of border marks, each parented to the HUD markBorder. In each LateUpdate where
 * the player has a unit, it shows the marks whose target is not visible and places them on the
 * border in the direction from the unit to the target. It hides the other marks.
 */
using System.Collections.Generic;
using UnityEngine;

public class MarksController : AObject
{
    public Player player;

    public List<Mark> marks = new List<Mark>();

    private UIBorder borderCache;
    private UIBorder border
    {
        get
        {
            if (this.borderCache == null)
            {
                this.borderCache = HUD.Find().markBorder;
            }
            return this.borderCache;
        }
    }

    /// <summary>
    /// Searches for the Player-tagged object on every read and returns null when there is none.
    /// </summary>
    public static MarksController current
    {
        get
        {
            GameObject player = GameObject.FindWithTag("Player");
            return player != null ? player.GetComponent<MarksController>() : null;
        }
    }

    private void LateUpdate()
    {
        Unit unit = this.player.unit;

        if (unit != null)
        {
            for (int i = 0; i < this.marks.Count; i++)
            {
                Mark mark = this.marks[i];

                if (mark.isTargetVisible == false)
                {
                    mark.show = true;

                    // Maps the world XZ offset onto the border's XY plane. For example, a target
                    // 10 units along +z gives direction (0, 1, 0), which puts the mark at the top
                    // of the border.
                    Vector3 direction = mark.targetPosition - unit.position;
                    Ray ray = new Ray(Vector3.zero, new Vector3(direction.x, direction.z, 0.0f));

                    mark.localPosition = this.border.GetPointOnBorder(ray);

                    Debug.DrawRay(ray.origin, ray.direction * 10.0f, Color.yellow);
                }
                else
                {
                    mark.show = false;
                }
            }
        }
    }

    /// <summary>
    /// Parents the mark to the border, so the localPosition set in LateUpdate is in border space.
    /// </summary>
    public void AddMark(Mark mark)
    {
        mark.parent = this.border.transform;

        this.marks.Add(mark);
    }

    public void RemoveMark(Mark mark)
    {
        // Hides the mark first, because LateUpdate stops updating it once it leaves the list.
        mark.show = false;

        this.marks.Remove(mark);
    }
}
