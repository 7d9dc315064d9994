/*
 * Base for gifts that supply an icon, title and text for display and a Recieve method that grants
 * them. Player and shop data are fetched lazily, cached, and fetched again while still null.
 */
using UnityEngine;

public abstract class SNGift : MonoBehaviour
{
	private PlayerInfo playerInfoCache;

	private ShopData shopDataCache;

	public abstract Texture icon { get; }

	public abstract string title { get; }

	public abstract string text { get; }

	protected PlayerInfo playerInfo
	{
		get
		{
			if (this.playerInfoCache == null)
			{
				this.playerInfoCache = PlayerInfo.current;
			}
			return this.playerInfoCache;
		}
	}

	protected ShopData shopData
	{
		get
		{
			if (this.shopDataCache == null)
			{
				this.shopDataCache = ShopData.current;
			}
			return this.shopDataCache;
		}
	}

	public abstract void Recieve();
}
