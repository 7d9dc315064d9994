/*
 * Base for joystick visuals; the joysticks pass it a local touch point, or zero to recentre it.
 */
using UnityEngine;

public abstract class UIJoystickView : UIElement {

    public abstract void UpdateLocation (Vector3 vector);

}
