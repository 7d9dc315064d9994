/*
 * Shows the mission's recommended equipment on a row of buttons and marks each row by whether the
 * player's equipped item meets the recommendation. SetupItems fills the buttons and keeps a
 * parallel item list, then raises onRecommendedItemsChanged with the number of rows that fall
 * short. Clicking a row opens the Armory for that row's item. Start must run before Init or
 * ViewDidAppear, because it assigns playerInfo and shopData, which SetupItems reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionInfoEquipment : UIScreenElement
{
	public UIButton backButton;

	public List<UIButton> itemButtons;

	public Armory armory;

	public ArmoryItem armoryItem;

	public ArmoryItemUpgrades armoryItemUpgrades;

	public ArmoryUpgradeScreen upgradeScreen;

	private MissionInfo mission;

	private PlayerInfo playerInfo;

	private ShopData shopData;

	/// <summary>
	/// Holds the recommended items in button order, so a button's index in itemButtons selects its
	/// item here.
	/// </summary>
	private List<Item> items = new List<Item>();

	public event Action<MissionInfoEquipment, int> onRecommendedItemsChanged;

	/// <summary>
	/// Counts the rows with state 1, the rows where the equipped item falls short of the
	/// recommendation.
	/// </summary>
	public int recommendedItems
	{
		get;
		private set;
	}

	public void Init(MissionInfo missionInfo)
	{
		mission = missionInfo;
		this.SetupItems();
	}

	private void OnItemButtonClicked(UIButton button)
	{
		int index = itemButtons.IndexOf(button);
		Item item = items[index];
		armory.Init(item);
		screen.Show("Armory");
	}

	private void OnRecommendedItemsChanged()
	{
		if (this.onRecommendedItemsChanged != null)
		{
			this.onRecommendedItemsChanged(this, recommendedItems);
		}
	}

	/// <summary>
	/// The button's content must be a UICMissioninfoItem inside a UIButtonCustom.
	/// </summary>
	private void SetupContent(UIButton button, bool disabled, string message, Texture icon, int state, Color color)
	{
		UICMissioninfoItem content = (button as UIButtonCustom).content as UICMissioninfoItem;
		button.disable = disabled;
		content.title = message;
		content.icon = icon;
		content.state = state;
		content.titleColor = color;
	}

	private void SetupItem(UIButton button, Item recommendedItem, int recommendedItemGrade, Item equippedItem, int equippedItemGrade)
	{
		UICMissioninfoItem content = (button as UIButtonCustom).content as UICMissioninfoItem;
		string levelPrefix = LocalizationManager.GetCommonDataByKey("level_short_text").title;
		// These defaults are overwritten by every branch below through SetupContent.
		button.disable = true;
		content.icon = equippedItem.preview.icon;
		content.state = 0;
		content.titleColor = Game.GreenColor;
		// A higher-order equipped item always passes, whatever its grade. Equal order compares
		// grades: an equipped grade of 3 against a recommended 4 shows "3/4" in red and leaves the
		// button enabled.
		if (equippedItem.order > recommendedItem.order)
		{
			string message = $"{levelPrefix}{equippedItemGrade}";
			SetupContent(button, true, message, equippedItem.preview.icon, 0, Game.GreenColor);
		}
		else if (equippedItem.order == recommendedItem.order)
		{
			string message = $"{levelPrefix}{equippedItemGrade}/{recommendedItemGrade}";
			if (equippedItemGrade >= recommendedItemGrade)
			{
				SetupContent(button, true, message, recommendedItem.preview.icon, 0, Game.GreenColor);
			}
			else
			{
				SetupContent(button, false, message, recommendedItem.preview.icon, 1, Game.RedColor);
			}
		}
		else
		{
			string message = $"{levelPrefix}{recommendedItemGrade}";
			SetupContent(button, false, message, recommendedItem.preview.icon, 1, Game.RedColor);
		}
		// Adds 1 only for red rows.
		recommendedItems += content.state;
	}

	private void SetupItems()
	{
		recommendedItems = 0;
		items.Clear();
		// There must be at least as many itemButtons as mission.equipmentItems.
		int buttonIndex = 0;
		foreach (MissionEquipment equipmentItem in mission.equipmentItems)
		{
			Item recommendedItem = shopData.FindItem(equipmentItem.itemName);
			Item equippedItem = shopData.FindItem(playerInfo.GetEquippedItemByType(recommendedItem.equipAction.itemType));
			items.Add(recommendedItem);
			UIButton button = itemButtons[buttonIndex];
			int recommendedGrade = equipmentItem.itemGrade;
			// Upgrade level 0 counts as grade 1.
			int equippedGrade = equippedItem.upgrades.level + 1;
			SetupItem(button, recommendedItem, recommendedGrade, equippedItem, equippedGrade);
			buttonIndex++;
		}
		OnRecommendedItemsChanged();
	}

	private void Start()
	{
		playerInfo = PlayerInfo.current;
		shopData = ShopData.current;
		backButton.onClicked += delegate
		{
			screen.Back();
		};
		for (int i = 0; i < itemButtons.Count; i++)
		{
			itemButtons[i].onClicked += OnItemButtonClicked;
		}
	}

	public override void ViewDidAppear()
	{
		// Runs again each time the view appears, so the rows reflect upgrades made in the Armory.
		SetupItems();
	}
}
