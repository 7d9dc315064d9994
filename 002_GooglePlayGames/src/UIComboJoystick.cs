/*
 * Touch joystick that starts steering only after the finger leaves a dead zone: a Began touch
 * raises onTouchBegan and stores its local start point, moves within moveStartDelta of it are
 * swallowed, later moves raise onTouchMoved and steer the view, and ending or cancelling raises
 * onTouchEnded and recentres the view.
 */
using System;
using UnityEngine;

public class UIComboJoystick : UIContainer, UIEventListener {

    public Action<UIComboJoystick, Vector2> onTouchBegan;
    public Action<UIComboJoystick, Vector2> onTouchMoved;
    public Action<UIComboJoystick, Vector2> onTouchEnded;
    public Action<UIComboJoystick, Vector2> onTouchStationary;
    public UIJoystickView view;
    public Vector2 size;

    public float moveStartDelta = 50.0f;

    Vector2 touchBegining;
    bool aimActive = false;
    bool isFocused = false;
    
    /// <summary>
    /// Screen rectangle of size centred on position; for position (100,100) and size (200,100) it
    /// spans x 0 to 200 and y 50 to 150.
    /// </summary>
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
    /// A hidden joystick never claims a ray; only the x and y of the ray origin are tested against
    /// bound.
    /// </summary>
    public virtual bool Contains (Ray ray) {
        return show && bound.Contains(ray.origin);
    }

    public virtual bool SetEvent (UITouch touch) {

        Vector3 local = Vector3.zero;

        switch (touch.phase) {
            case TouchPhase.Began: {
                    isFocused = true;
                    // Each new touch must cross the move threshold again before its moves are
                    // reported.
                    aimActive = false;
                    local = uiTransform.InverseTransformPoint(touch.ray.origin);
                    touchBegining = local;
                    OnTouchBegan(local);
                } break;

            case TouchPhase.Stationary: {
                    // Fires for any stationary touch, focused or not, and always passes a zero
                    // vector.
                    OnTouchStationary();
                } break;

            case TouchPhase.Moved: {
                    if (isFocused) {
                        local = uiTransform.InverseTransformPoint(touch.ray.origin);
                        if (aimActive) {
                            OnTouchMoved(local);
                            view.UpdateLocation(local);
                        } else {
                            // With moveStartDelta 50, a move 30 units from the start is swallowed;
                            // the first move past 50 only arms aiming, and reporting begins with
                            // the next move.
                            aimActive = Vector2.Distance(local, touchBegining) > moveStartDelta;
                        }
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

        // Returns true for every phase, including ones it ignores.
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

    void OnTouchStationary () {
        if (onTouchStationary != null) {
            onTouchStationary(this, Vector2.zero);
        }

    }
}
