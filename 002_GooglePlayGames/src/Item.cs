/*
 * Represents a shop item whose behaviours live in optional sibling components: buying, buying
 * ammo, equipping, using, upgrading and previewing. Each component is fetched with GetComponent on
 * first access and cached; the action methods forward to it and log a message when it is missing.
 * Child GameObjects holding Item form the sub-items, ordered by the order field, and the display
 * title is looked up by the GameObject name.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Item: MonoBehaviour {

	public const string EMPTY = "";

	public int id;
	public int level;
	public int order;

	private ItemEquipAction cacheEquipAction;
	private ItemUse cacheUse;
	private ItemBuyAmmo cacheBuyAmmoAction;
	private ItemAmmo cacheAmmo;
	private ItemUpgrades cacheUpgrades;
	private ItemUpgrade cacheUpgrade;
	private ItemPreview cachePreview;
	private ItemBuy cacheBuyAction;

	public ItemEquipAction equipAction {
		get {
			// A missing component leaves the cache null, so GetComponent runs again on every
			// access until one is added; the other cached getters behave the same way.
			if(cacheEquipAction == null){
				cacheEquipAction = GetComponent<ItemEquipAction>();
			}
			return cacheEquipAction;
		}
	}

	public ItemUse use {
		get {
			if(cacheUse == null){
				cacheUse = GetComponent<ItemUse>();
			}
			return cacheUse;
		}
	}

	public ItemBuyAmmo buyAmmo {
		get {
			if(cacheBuyAmmoAction == null){
				cacheBuyAmmoAction = GetComponent<ItemBuyAmmo>();
			}
			return cacheBuyAmmoAction;
		}
	}

	public ItemAmmo ammo {
		get {
			if(cacheAmmo == null){
				cacheAmmo = GetComponent<ItemAmmo>();
			}
			return cacheAmmo;
		}
	}

	public ItemUpgrades upgrades {
		get {
			if(cacheUpgrades == null){
				cacheUpgrades = GetComponent<ItemUpgrades>();
			}
			return cacheUpgrades;
		}
	}

	public ItemUpgrade upgrade {
		get {
			if(cacheUpgrade == null){
				cacheUpgrade = GetComponent<ItemUpgrade>();
			}
			return cacheUpgrade;
		}
	}

	public ItemPreview preview {
		get {
			if(cachePreview == null){
				cachePreview = GetComponent<ItemPreview>();
			}
			return cachePreview;
		}
	}
	
	public ItemBuy buy {
		get {
			if(cacheBuyAction == null){
				cacheBuyAction = GetComponent<ItemBuy>();
			}
			return cacheBuyAction;
		}
	}

	public void Equip()
	{
		if (equipAction != null)
		{
			equipAction.Do();
		}
		else
		{
			Debug.Log("Can't equip item " + name);
		}
	}

	public void Use(){
		if (use != null)
		{
			use.Do();
		}
		else
		{
			Debug.Log("Can't use item " + name);
		}
	}

	public void Buy()
	{
		if (buy != null)
		{
			// The buy component receives this item as its argument.
			buy.Do(this);
		}
		else
		{
			Debug.Log("Can't buy item " + name);
		}
	}

	public void BuyAmmo()
	{
		if (buyAmmo != null)
		{
			buyAmmo.Do();
		}
		else
		{
			Debug.Log("Can't buy ammo for item " + name);
		}
	}

	public bool Upgrade()
	{
		if (upgrades != null)
		{
			// Returns whether the upgrade went through; also false when no upgrades component
			// exists.
			return upgrades.Do();
		}
		else
		{
			Debug.Log("Can't upgrade item " + name);
		}
		return false;
	}

	public string title {
		get {
			return LocalizationManager.GetItemDataByKey(name).title;
		}
	}

	private Transform cacheTransform;
	private Transform goTransform {
		
		get {
			if(cacheTransform != null){
				return cacheTransform;
			}
			return cacheTransform = gameObject.transform;
		}
	}

	private List<Item> subItemsCache;

	public Item[] subItems {
		get {
			// The child list is built once, from direct children only, so Items parented later are
			// not picked up. It is re-sorted on every access and handed out as a fresh array, so
			// callers cannot change the cache.
			if(subItemsCache == null){
				subItemsCache = new List<Item>();
				foreach(Transform t in goTransform){
					Item item = t.GetComponent<Item>();
					if(item != null){
						subItemsCache.Add(item);
					}
				}
			}
			subItemsCache.Sort(new Comparer());
			return subItemsCache.ToArray();
		}
	}

	public Item parent {
		get {
			return goTransform.parent != null ? goTransform.parent.GetComponent<Item>() : null;
		}
		set {
			// Reparents this item under the given item's transform; a null value throws.
			goTransform.parent = value.transform;
		}
	}

	public static Item Create() {
		// The new item carries no action components, so each action method only logs until some
		// are added.
		GameObject go = new GameObject("Item");
		return go.AddComponent<Item>();
	}

	public void UpdateData(int id, int level, int order, Money price, Money ammoPrice) {
		this.id = id;
		this.level = level;
		this.order = order;
		// Prices are written only to components that exist; a price with no matching component is
		// dropped.
		if(buy != null){
			buy.price = price;
		}
		if(buyAmmo != null){
			buyAmmo.price = ammoPrice;
		}
	}

	/// <summary>
	/// Sorts ascending by order; equal orders compare as 0, and List.Sort is not stable, so items
	/// sharing an order have no fixed relative position.
	/// </summary>
	public class Comparer : System.Collections.Generic.Comparer<Item> {
		public override int Compare(Item a, Item b) {
			return a.order == b.order ? 0 : (a.order < b.order ? -1 : 1);
		}
	}
}
