/*
 * Maps a 0..1 offset to the knob's x position across a bar size.x wide, centred on the transform.
 */
using UnityEngine;

public class UIScrollBar : MonoBehaviour {

    public Transform knob;
    public Vector2 size;
	
    public float offset {
        get {
            if (knob != null) return (knob.localPosition.x + size.x / 2.0f) / size.x;
            else return 0.0f;
        }
        set {
            if (knob == null) return;
            float knobOffset = Mathf.Clamp(value, 0.0f, 1.0F);
            // For size.x 200, offset 0.25 puts the knob at x -50, and the getter inverts this as
            // (-50 + 100) / 200 = 0.25; setting also zeroes the knob's y and z.
            float knobOffsetInUnits = size.x * knobOffset - size.x / 2.0f;
            knob.localPosition = Vector3.right * knobOffsetInUnits;
        }
    }

    void OnDrawGizmos () {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireCube(transform.position, new Vector3(size.x, size.y, 0));
    }
}
