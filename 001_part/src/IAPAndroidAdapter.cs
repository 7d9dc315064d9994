using UnityEngine;

/// <summary>
/// Google Play billing through the Prime31 IAP plug-in. Purchases are consumable; a result that
/// arrives after Close is dropped.
/// </summary>
public class IAPAndroidAdapter : InAppPurchaseAdapter
{
#region Data

	private const string ANDROID_API_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

	private bool closed;

#endregion

#region Unity

	void Awake()
	{
		IAP.init(ANDROID_API_KEY);
	}

#endregion

#region Public

	/// <summary>
	/// Success reports the product id; failure reports the store's message.
	/// </summary>
	public override void Purchase(string productId)
	{
		IAP.purchaseConsumableProduct(productId, delegate(bool paid, string message)
		{
			if (this.closed)
			{
				return;
			}

			if (paid)
			{
				NotifyOnSuccess(productId);
			}
			else
			{
				NotifyOnFailed(message);
			}
		});
	}

	/// <summary>
	/// The plug-in bills through Google Play, so only Android is supported.
	/// </summary>
	public override void CheckSupported()
	{
		NotifyOnSupported(Application.platform == RuntimePlatform.Android);
	}

	public override void Close()
	{
		this.closed = true;
	}

#endregion
}
