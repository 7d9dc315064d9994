// Stand-in for the Prime31 IAP combo plug-in (IAP): no store; products come from a catalogue and purchases answer unpaid.
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Billing without a store. Product data comes from catalogue, which is empty until a test or run
/// fills it. A purchase answers unpaid (failure) unless a test has set answerPaid.
/// </summary>
public class IAP {

	/// <summary>
	/// The products the store knows. requestProductData answers the requested ones from here.
	/// </summary>
	public static List<IAPProduct> catalogue = new List<IAPProduct>();

	/// <summary>
	/// False: every purchase calls back with failure. Only a test sets it to make purchases answer paid.
	/// </summary>
	public static bool answerPaid;

	/// <summary>
	/// The product ids asked for in purchaseConsumableProduct, oldest first.
	/// </summary>
	public static List<string> purchases = new List<string>();

	/// <summary>
	/// The key is neither checked nor kept.
	/// </summary>
	public static void init(string androidPublicKey) {
		Debug.Log("IAP: init (no store: purchases answer unpaid)");
	}

	/// <summary>
	/// Calls back at once with the catalogue products whose id is among androidSkus, in catalogue
	/// order; ids the catalogue lacks are left out.
	/// </summary>
	public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler) {
		List<IAPProduct> products = new List<IAPProduct>();
		foreach (IAPProduct product in catalogue) {
			if (Array.IndexOf(androidSkus, product.productId) >= 0) {
				products.Add(product);
			}
		}
		Debug.Log(string.Format("IAP: {0} of {1} products found", products.Count, androidSkus.Length));
		completionHandler(products);
	}

	/// <summary>
	/// Calls back at once: (false, message) unless answerPaid is set.
	/// </summary>
	public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler) {
		purchases.Add(productId);
		if (answerPaid) {
			Debug.Log("IAP: purchase paid: " + productId);
			completionHandler(true, "Purchase paid: " + productId);
		} else {
			Debug.Log("IAP: purchase not paid: " + productId);
			completionHandler(false, "Purchase not paid: " + productId);
		}
	}
}
