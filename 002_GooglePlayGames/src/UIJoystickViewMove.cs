/*
 * Moves the view toward the last reported point, keeping it within radius of the centre, and eases
 * it there on each fixed update at a rate set by smooth.
 */
using UnityEngine;

public class UIJoystickViewMove : UIJoystickView {
    
    public UIView background;
    public float radius = 50.0f;
    public float smooth = 10.0f;

    Vector3 vector;

    void FixedUpdate () {
        Vector3 dest = new Vector3(vector.x, vector.y, 0).normalized * Mathf.Clamp(vector.magnitude, 0.0f, radius);
        localPosition = Utils.Vector3Lerp(localPosition, dest, Time.deltaTime * smooth);
    }

    public override void UpdateLocation (Vector3 vector) {
        this.vector = vector;
    }

}
