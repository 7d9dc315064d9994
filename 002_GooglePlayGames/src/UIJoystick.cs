/*
 * Touch joystick that reports every change of a touch: Began raises onTouchBegan and moves the
 * view at once, Moved and Stationary both raise onTouchMoved with the local point, and Ended or
 * Canceled raise onTouchEnded and recentre the view. Hiding the joystick mid-touch ends the touch
 * as well, so listeners get an end event instead of a stuck drag.
 */
using UnityEngine;
using System;

public class UIJoystick : UIContainer, UIEventListener {

    bool isFocused = false;

    public UIJoystickView view;
    public Vector2 size;

    /// <summary>
    /// Declared as events, so outside code can only add or remove handlers, not invoke or replace
    /// them.
    /// </summary>
    public event Action<UIJoystick, Vector2> onTouchBegan;
    public event Action<UIJoystick, Vector2> onTouchMoved;
    public event Action<UIJoystick, Vector2> onTouchEnded;

    public override bool show {
        get {
            return base.show;
        }
        set {
            if (value == false && isFocused) {
                // No touch position exists here, so the end event carries a zero vector, and the
                // view returns to centre before the joystick is hidden.
                isFocused = false;
                OnTouchEnded(Vector2.zero);
                view.UpdateLocation(Vector3.zero);
            }
            base.show = value;
        }
    }

    Rect bound {
        get {
            Vector3 pos = position;
            return new Rect(pos.x - size.x / 2.0f, pos.y - size.y / 2.0f, size.x, size.y);
        }
    }

    void OnDrawGizmos () {
        if (show) {
            Gizmos.color = Color.blue;
            Gizmos.DrawWireCube(position, new Vector3(size.x, size.y, 0));
        }
    }

    #region UIEventListener implementation

    public int order {
        get {
            return depth;
        }
    }

    /// <summary>
    /// A hidden joystick claims no rays; bound tests only the x and y of the ray origin.
    /// </summary>
    public bool Contains (Ray ray) {
        return show && bound.Contains(ray.origin);
    }

    public bool SetEvent (UITouch touch) {

        Vector3 local = Vector3.zero;

        switch (touch.phase) {
            case TouchPhase.Began: {
                    isFocused = true;
                    local = uiTransform.InverseTransformPoint(touch.ray.origin);
                    OnTouchBegan(local);
                    view.UpdateLocation(local);
                }  break;

            case TouchPhase.Moved:
            // Stationary is handled like Moved, so a held finger keeps sending its position on
            // every event.
            case TouchPhase.Stationary: {
                    if (isFocused) {
                        local = uiTransform.InverseTransformPoint(touch.ray.origin);
                        OnTouchMoved(local);
                        view.UpdateLocation(local);
                    }
                } break;

            case TouchPhase.Ended:
            case TouchPhase.Canceled: {
                    if (isFocused) {
                        isFocused = false;
                        local = uiTransform.InverseTransformPoint(touch.ray.origin);
                        OnTouchEnded(local);
                        view.UpdateLocation(Vector3.zero);
                    }
                } break;
        }

        return true;
    }

    #endregion

    void OnTouchMoved (Vector2 vector) {
        if (onTouchMoved != null) {
            onTouchMoved(this, vector);
        }
    }

    void OnTouchBegan (Vector2 vector) {
        if (onTouchBegan != null) {
            onTouchBegan(this, vector);
        }
    }

    void OnTouchEnded (Vector2 vector) {
        if (onTouchEnded != null) {
            onTouchEnded(this, vector);
        }
    }
}
