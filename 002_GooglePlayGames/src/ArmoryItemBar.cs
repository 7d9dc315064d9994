/*
 * A toggle set whose tabs each carry an ArmoryItemView. Setup fills the tabs with one page of
 * items and hides the unused ones, and UpdateViews redraws each filled view with its selected
 * state.
 */
using System.Collections.Generic;

public class ArmoryItemBar : UIToggleSet
{
    Item[] items;

    List<ArmoryItemView> viewsCache;
    public List<ArmoryItemView> views
    {
        get
        {
            // The list is built once on first access, so tabs added later are not picked up.
            if (viewsCache == null)
            {
                viewsCache = new List<ArmoryItemView>();
                foreach (var tab in tabs)
                {
                    ArmoryItemView view = tab.GetComponent<ArmoryItemView>();
                    if (view != null)
                    {
                        viewsCache.Add(view);
                    }
                }
            }
            return viewsCache;
        }
    }

    public void Setup(Item[] items)
    {
        this.items = items;

        for (int i = 0; i < tabs.Count; i++)
        {
            UIToggle tab = tabs[i];
            ArmoryItemView view = views[i];

            // Example: with 4 tabs and 3 items, the fourth tab and its view are hidden.
            if (i >= items.Length)
            {
                tab.show = false;
                view.show = false;
            }
            else
            {
                tab.show = true;

                Item item = items[i];

                view.SetupView(item);
            }

        }
    }

    public void UpdateViews()
    {
        for (int i = 0; i < items.Length; i++)
        {
            views[i].UpdateView(i == selectedIndex);
        }
    }

}
