using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds the shop's Item hierarchy on an object that persists across scenes and answers lookups on
/// it. current finds the object tagged ShopData or instantiates the ShopData prefab from Resources;
/// items and subItems are sorted by order and cached; name lookups go through GameObject.Find.
/// </summary>
public class ShopData : AObject {

    private Item[] cacheItems;
	private Item[] cacheSubItems;

	public static ShopData current {
		get {
			// Runs a tag search on every access; the result is not cached.
			GameObject go = GameObject.FindWithTag("ShopData");
			if(go == null)
			{
				go = (GameObject)Instantiate(Resources.Load("ShopData"));
			}
			return go.GetComponent<ShopData>();
		}
	}

	public Item[] items {
		get {
			if(cacheItems == null){
				// Collects Items at any depth below this object; the cache lasts until AddItem or
				// ResetCache clears it.
				List<Item> list = new List<Item>(GetComponentsInChildren<Item>());
				list.Sort(new Item.Comparer());
				cacheItems = list.ToArray();
			}
			return cacheItems;
		}
    }

	public Item[] subItems {
		get {
			if (cacheSubItems == null)
			{
				List<Item> list = new List<Item>();
				// Only direct children count, and this cache is never cleared, so ResetCache does
				// not refresh it.
				foreach (Transform t in goTransform)
				{
					Item i = t.GetComponent<Item>();
					if (i != null)
					{
						list.Add(i);
					}
				}

				list.Sort(new Item.Comparer());
				cacheSubItems = list.ToArray();
			}
			return cacheSubItems;
		}
	}

	private void Awake(){
		DontDestroyOnLoad(this);
	}

	[ContextMenu("ItemList")]
	public void ItemList () {
		foreach(Item i in items){
			Debug.Log(i.name);
		}
	}

	public void AddItem () {
		Item item = Item.Create();
		item.transform.parent = transform;
		cacheItems = null;
	}

	public Item FindItem (string tag) {
		// The argument is matched as a GameObject name or path, not as a tag; no match or an
		// inactive object yields null.
		GameObject go = GameObject.Find(tag);
        return go != null && go.active ? go.GetComponent<Item>() : null;
	}

    public Item[] GetItemsByTags(string[] tags)
    {
        List<Item> list = new List<Item>();

        foreach (string tag in tags)
        {
            Item item = FindItem(tag);
            if (item != null)
            {
                list.Add(item);
            }
        }
        return list.ToArray();
    }

	public Item[] GetItemUpgradesByTag (string tag) {
		List<Item> list = new List<Item>();
		Item item = FindItem (tag);
		// An item that is not found gives an empty array; otherwise its child Items come back in
		// order.
		if (item != null) {
			foreach(Item i in item.subItems){
				list.Add(i);
			}
		}
        return list.ToArray();
    }

	private List<Item> leveledItems {
		get {
			// Rebuilt on every access; level 0 or below leaves an item out, so GetItemsByLevel(0)
			// always returns an empty list.
			List<Item> list = new List<Item>();
			foreach(Item item in items){
				if(item.level > 0){
					list.Add(item);
				}
			}
			return list;
		}
	}

	public List<Item> GetItemsByLevel(int targetLevel){
		List<Item> list = new List<Item>();
		foreach(Item item in leveledItems){
			if(item.level == targetLevel){
				list.Add(item);
			}
		}
		return list;
	}

	public void ResetCache () {
		cacheItems = null;
	}
}
