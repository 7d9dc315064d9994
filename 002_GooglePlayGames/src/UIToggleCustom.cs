/*
 * Adds a list of content elements to the toggle and shows only the one at index contentState, and
 * only while the toggle is visible. The show override first runs the base logic, then shows the
 * current content or hides all content.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIToggleCustom : UIToggle
{
  public int contentState = 0;
  public List<UIContent> contentStates = new List<UIContent>();

  public UIContent content
  {
    get
    {
      // Yields null when the index is past the end of the list.
      return contentStates.Count > contentState ? contentStates[contentState] : null;
    }
  }

  public override bool show
  {
    get
    {
      return base.show;
    }
    set
    {
      base.show = value;
      SetVisible(value);
    }
  }

  /// <summary>
  /// The index is stored even when out of range. With three entries, SetContent(5) hides all of
  /// them and content returns null.
  /// </summary>
  public void SetContent(int contentState)
  {
    for (int i = 0; i < contentStates.Count; i++)
    {
      if (contentStates[i] != null)
      {
        contentStates[i].show = show && i == contentState;
      }
    }
    this.contentState = contentState;

  }

  protected void SetVisible(bool visible)
  {
    if (visible)
    {
      SetContent(contentState);
    }
    else
    {
      Hide();
    }
  }

  protected void Hide()
  {
    for (int i = 0; i < contentStates.Count; i++)
    {
      if (contentStates[i] != null)
      {
        contentStates[i].show = false;
      }
    }
  }
}
