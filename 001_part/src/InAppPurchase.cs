/*
 * Wraps a purchase adapter component behind one facade that passes Purchase, Restore,
 * CheckSupported and Close calls to it and re-raises the adapter's callbacks with this object as
 * the sender. Create builds a new GameObject, adds this component and an IAPAndroidAdapter to it,
 * and links the two through InitAdapter. Each public call is skipped while no adapter is set.
 * Close also destroys the GameObject that the two components share.
 */
using System;
using UnityEngine;

/// <summary>
/// Usage:
/// InAppPurchase inAppPurchase = InAppPurchase.Create();
/// inAppPurchase.onSuccess += (inAppPurchase, param) => {};
/// inAppPurchase.onCanceled += (inAppPurchase, param) => {};
/// inAppPurchase.onFailed += (inAppPurchase, param) => {};
/// inAppPurchase.onSupported += (inAppPurchase, supported) => {};
/// inAppPurchase.CheckSupported();
/// inAppPurchase.Purchase("product_id_for_android");
/// </summary>
public class InAppPurchase : MonoBehaviour
{
#region Data

    /// <summary>
    /// Set by InitAdapter. While it is null, Purchase, Close, CheckSupported and Restore do nothing
    /// for the adapter, and Close still destroys the GameObject.
    /// </summary>
    public InAppPurchaseAdapter adapter;

#endregion

#region Event

    public event Action<InAppPurchase, string> onCanceled;
	public event Action<InAppPurchase, string> onSuccess;
	public event Action<InAppPurchase, string> onFailed;
    public event Action<InAppPurchase, bool> onSupported;

#endregion

#region Utility

    public static InAppPurchase Create()
    {
        var go = new GameObject("InAppPurchase");
		var inAppPurchase = go.AddComponent<InAppPurchase>();

        // The Android adapter is attached whatever the running platform.
        inAppPurchase.InitAdapter(go.AddComponent<IAPAndroidAdapter>());

        return inAppPurchase;
    }

    public void Purchase(string productId)
    {
        if (this.adapter != null)
        {
            this.adapter.Purchase(productId);
        }
    }

    public void Close()
    {
        if (this.adapter != null)
        {
            this.adapter.Close ();
        }

        // Destroying the GameObject also removes the adapter that Create added to it, so this
        // object cannot be used after Close.
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public void CheckSupported()
    {
        if (this.adapter != null)
        {
            this.adapter.CheckSupported ();
        }
    }
    
    public void Restore()
    {
        if (this.adapter != null)
        {
            this.adapter.Restore ();
        }
    }

#endregion

#region Private

    /// <summary>
    /// Subscribes to all four adapter events, so it must run before the adapter raises any of them
    /// or that event is not forwarded. Each call adds a further set of handlers to the adapter it
    /// is given, so passing the same adapter twice makes every event fire twice.
    /// </summary>
    public void InitAdapter(InAppPurchaseAdapter adapter)
    {
        this.adapter = adapter;
        
        this.adapter.onCanceled += (string param) =>
		{
			Debug.Log ("InAppPurchase Canceled.");
		    if (onCanceled != null)
		    {
                onCanceled (this, param);
		    }
		};

		this.adapter.onFailed += (string param) =>
        {
			Debug.Log ("InAppPurchase Failed.");
            if (onFailed != null)
		    {
                onFailed (this, param);
		    }
		};

		this.adapter.onSuccess += (string param) => 
        {
            Debug.Log ("InAppPurchase Success.");
            if (onSuccess != null)
            {
                 onSuccess (this, param);
            }
		};
        
        this.adapter.onSupported += (bool supported) => 
        {
            // When supported is false, for example, this logs "InAppPurchase Unsupported.".
            Debug.Log (string.Format("InAppPurchase {0}.", supported ? "Supported" : "Unsupported"));
            if (onSupported != null)
            {
                onSupported (this, supported);
            }
        };
    }

#endregion
}
