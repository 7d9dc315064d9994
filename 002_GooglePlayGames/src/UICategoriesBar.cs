/// <summary>
/// Fills its tabs from an item list: tab i shows the title of items[i] and is hidden when i is past
/// the list's end, while items beyond the tab count are not shown.
/// </summary>
public class UICategoriesBar : UIToggleSet {

    public void UpdateCategories (Item[] items) {
        for (int i = 0; i < tabs.Count; i++) {
            UIToggleCustom tab = tabs[i] as UIToggleCustom;
            UICText container = tab.content as UICText;
            if (i >= items.Length) {
                tab.show = false;
                continue;
            }
            Item item = items[i];
            tab.show = true;
            container.title = item.title;
        }
    }

}
