/*
 * Groups toggles as tabs with one selection. Start subscribes to each tab's onClicked, and a click
 * is mapped to its list index. Select raises onSelected, then sets selected on every tab so that
 * only the chosen one is true.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIToggleSet: MonoBehaviour
{
  public int selectedIndex
  {
    get;
    protected set;
  }

  public event Action<UIToggleSet, int> onSelected;

  public List<UIToggle> tabs;

  #region Unity cycle

  void Start()
  {
    // -1 means no tab is selected yet.
    selectedIndex = -1;

    foreach (var each in tabs)
    {
      each.onClicked += OnTabClicked;
    }
  }

  void OnTabClicked(UIToggle toggle)
  {
    var index = tabs.IndexOf(toggle);

    Select(index);
  }

  #endregion

  #region Public

  public virtual void Select(int tabIndex)
  {
    // Only the upper bound is checked. A -1 from IndexOf passes, and the loop then deselects every
    // tab.
    if (tabIndex >= tabs.Count)
    {
      return;
    }

    // onSelected fires before selectedIndex changes, so handlers read the previous index.
    OnSelected(tabIndex);
    selectedIndex = tabIndex;

    for (int i = 0; i < tabs.Count; i++)
    {
      tabs[i].selected = tabIndex == i;
    }
  }

  #endregion

  void OnSelected(int index)
  {
    if (onSelected != null)
    {
      onSelected(this, index);
    }
  }
}
