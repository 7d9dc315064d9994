/*
 * Splits a category's items into pages of bar.tabs.Count and keeps the selected item's index in
 * the whole list, not just the page. A selection on the bar becomes that whole-list index and is
 * raised again as onItemSelected. The buy, equip and upgrade buttons of every view raise their
 * events with the selected item, whichever view was clicked. Init must run before any button is
 * pressed, because the handlers index into items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArmoryItemBarController : MonoBehaviour
{
    public ArmoryItemBar bar;
    public ArmoryItemBarPageDots dotsBar;
    public UIButton pagePrevButton;
    public UIButton pageNextButton;

    int pages;
    int currentPage;
    int selectedItemIndex;

    List<Item> items = new List<Item>();
    List<Item> pageItems = new List<Item>();

    public event Action<ArmoryItemBarController, Item> onItemSelected;
    public event Action<ArmoryItemBarController, Item> onItemBuy;
    public event Action<ArmoryItemBarController, Item> onItemEquip;
    public event Action<ArmoryItemBarController, Item> onItemUpgrade;

    void Start()
    {
        bar.onSelected += OnItemSelected;

        for (int i = 0; i < bar.views.Count; i++)
        {
            ArmoryItemView view = bar.views[i];

            view.buyButton.onClicked += a =>
            {
                if (onItemBuy != null)
                    onItemBuy(this, items[selectedItemIndex]);
            };

            view.equipButton.onClicked += a =>
            {
                if (onItemEquip != null)
                    onItemEquip(this, items[selectedItemIndex]);
            };

            view.upgradeButton.onClicked += a =>
            {
                if (onItemUpgrade != null)
                    onItemUpgrade(this, items[selectedItemIndex]);
            };
        }

        // The page number changes before SetupPage runs, and the first slot of the new page is
        // selected.
        pagePrevButton.onClicked += a => SetupPage(--currentPage, 0);
        pageNextButton.onClicked += a => SetupPage(++currentPage, 0);
    }

    private void OnItemSelected(UIToggleSet toggleSet, int index)
    {
        // Example: with 4 tabs, tab 1 on page 2 gives 1 + 2 * 4 = 9.
        selectedItemIndex = index + currentPage * bar.tabs.Count;

        if (onItemSelected != null)
        {
            onItemSelected(this, items[selectedItemIndex]);
        }
    }

    public void Init(Item[] categoryItems, Item targetItem)
    {
        items.Clear();
        items.AddRange(categoryItems);

        // Example: 9 items and 4 tabs give ceil(2.25) = 3 pages.
        pages = Mathf.CeilToInt((float)items.Count / bar.tabs.Count);

        // If the target item is not in this category, the first item is selected.
        selectedItemIndex = targetItem != null ? Math.Max(items.IndexOf(targetItem), 0) : 0;
        // Example: index 9 with 4 tabs lands on page 2, at slot 9 % 4 = 1.
        currentPage = Mathf.FloorToInt((float)selectedItemIndex / bar.tabs.Count);

        dotsBar.Setup(pages);
        SetupPage(currentPage, targetItem != null ? selectedItemIndex % bar.tabs.Count : 0);
    }

    public void SetupPage(int pageIndex, int itemIndex)
    {
        pageItems.Clear();

        // Rows are taken from currentPage, and the last page holds only the leftover items.
        int fromItemIndex = currentPage * bar.tabs.Count;
        for (int i = 0; i < bar.tabs.Count; i++)
        {
            if (i + fromItemIndex < items.Count)
            {
                pageItems.Add(items[i + fromItemIndex]);
            }
        }

        bar.Select(itemIndex);
        dotsBar.UpdateDot(pageIndex);

        UpdatePage();
    }

    public void UpdatePage()
    {
        // The views are rebuilt from pageItems, so this also refreshes buy and equip states after
        // an item changes.
        bar.Setup(pageItems.ToArray());
        bar.UpdateViews();

        UpdateNavButtons();
    }

    private void UpdateNavButtons()
    {
        pagePrevButton.show = currentPage > 0;
        pageNextButton.show = currentPage < pages - 1;
    }
}
