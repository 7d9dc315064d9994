/*
 * Level-up screen: Setup fills in the level, the money reward and an optional unlocked item. On
 * appearing, the item view and its caption are shown only when an item was given.
 */
using UnityEngine;

public class Levelup : UIScreenElement 
{
	public UIText levelText;
	public UICMoney rewardView;
	public UIText rewardText;
	public UICTextView itemView;
	public UIButton okButton;
	
	bool newItemUnlocked;
	
	public static Levelup current
	{
		get
		{
			// Found under the object tagged UIManager; null if that object is absent.
			var go = GameObject.FindWithTag("UIManager");
			return go != null ? go.GetComponentInChildren<Levelup>() : null;
		}
	}
	
	public void Setup(int level, Money reward, Item item)
	{
		levelText.text = level.ToString();
		rewardView.price = reward;
		newItemUnlocked = item != null;
		if (item != null)
		{
			itemView.icon = item.preview.icon;
			itemView.title = item.title;
		}
	}
	
	public override void ViewDidAppear ()
	{
		itemView.show = rewardText.show = newItemUnlocked;
	}
}
