/*
 * A UILayer that acts as a toggle with Normal, Selected and Disabled looks, each drawn by the
 * states element at the same index. Visibility, selection and disabling all end in SetState, which
 * shows only the current state's element. SetEvent raises onClicked when a Began touch lands
 * inside the bound of an unselected, enabled toggle, then marks it selected. Each touch is then
 * routed to the listener that captured it, or to the first listener that contains and accepts it.
 */
using UnityEngine;
using System;

public class UIToggle: UILayer
{
  public enum State
  {
    Normal,
    Selected,
    Disabled
  }

  /// <summary>
  /// Matches the number of State values, and doubles as an out-of-range value that hides every
  /// state element.
  /// </summary>
  public const int STATES = 3;

  public UIElement[] states = new UIElement[STATES];
  public State state = State.Normal;
  bool isDisabled = false;
  bool isSelected = false;

  public event Action<UIToggle> onClicked;

  public override bool show
  {
    get
    {
      return base.show;
    }

    set
    {
      base.show = value;

      foreach (Transform each in uiTransform)
      {
        var uielement = each.GetComponent<UIElement>();

        if (uielement != null)
        {
          uielement.show = value;
        }
      }

      // Passing (State)STATES matches no index, so all state elements hide, and SetState's guard
      // keeps the stored state for when the toggle is shown again.
      SetState(value ? state : (State)STATES);
    }
  }


  public bool selected
  {
    get
    {
      return isSelected;
    }

    set
    {
      // While disabled, setting selected is ignored and the flag is left unchanged.
      if (!isDisabled)
      {
        SetState(value ? State.Selected : State.Normal);
        isSelected = value;
      }
    }
  }

  public bool disable
  {
    get
    {
      return isDisabled;
    }

    set
    {
      isDisabled = value;

      // Disabling clears the selection, so re-enabling returns to Normal.
      if (value)
      {
        isSelected = false;
      }

      SetState(isDisabled ? State.Disabled : isSelected ? State.Selected : State.Normal);
    }
  }

  #region Unity cycle

  void OnDrawGizmos()
  {
    if (show)
    {
      Gizmos.color = Color.blue;
      Gizmos.DrawWireCube(position, new Vector3(size.x, size.y, 0));
    }
  }

  void OnClicked()
  {
    if (onClicked != null)
    {
      onClicked(this);
    }
  }

  #endregion

  #region Public

  public void SetState(State state)
  {
    for (int i = 0; i < states.Length; i++)
    {
      if (states[i] != null)
      {
        // An element is shown only while the toggle is visible and its index equals the state.
        states[i].show = show && i == (int)state;
      }
    }

    if ((int)state < STATES)
    {
      this.state = state;
    }
  }

  #endregion

  #region UILayer

  public override bool Contains(Ray ray)
  {
    return !isDisabled && show && bound.Contains(ray.origin);
  }

  public override bool SetEvent(UITouch touch)
  {
    int id = touch.id;

    // Clicks only fire while unselected, so touching a selected toggle does not deselect it.
    // onClicked runs before the flag changes, so handlers still see selected as false.
    if (!isSelected && touch.phase == TouchPhase.Began)
    {
      Rect rect = bound;
      if (rect.Contains(touch.ray.origin))
      {
        OnClicked();
        SetState(State.Selected);
        isSelected = true;
      }
    }

    // Ids at or above maxTouchs are not routed to listeners, but they can still click the toggle.
    if (id < maxTouchs)
    {
      // A captured listener receives every later event of its touch and is released on Ended or
      // Canceled.
      if (touches[id] != null)
      {
        touches[id].SetEvent(touch);
        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
        {
          touches[id] = null;
        }

        return true;
      }
      else
      {
        foreach (var listener in listeners)
        {
          // The first listener that contains the ray and accepts the event captures that touch id.
          if (listener != null && listener.Contains(touch.ray) && listener.SetEvent(touch))
          {
            touches[id] = listener;
            return true;
          }
        }
      }
    }

    // When no listener takes the touch, the result follows the inherited clear flag.
    return !clear;
  }

  #endregion
}
