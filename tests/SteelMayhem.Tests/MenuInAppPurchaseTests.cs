using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuInAppPurchaseTests : GameTest {

	/// <summary>
	/// A store whose every purchase is cancelled by the player.
	/// </summary>
	class CancellingAdapter : InAppPurchaseAdapter {
		/// <summary>
		/// Reports the cancel at once, with the same product id.
		/// </summary>
		public override void Purchase (string productId) {
			NotifyOnCanceled(productId);
		}

		public override void Close () {
		}
	}

	static List<string> Results (InAppPurchase iap) {
		List<string> results = new List<string>();
		iap.onSupported += (sender, supported) => results.Add("supported " + supported);
		iap.onSuccess += (sender, param) => results.Add("success " + param);
		iap.onFailed += (sender, param) => results.Add("failed " + param);
		iap.onCanceled += (sender, param) => results.Add("canceled " + param);
		return results;
	}

	[Fact]
	public void InAppPurchaseReportsSupportAndTheUnpaidStoreFailsThePurchaseUntilClosed () {
		// The IAP state is static, so it is reset before use.
		IAP.answerPaid = false;
		IAP.purchases.Clear();
		InAppPurchase iap = InAppPurchase.Create();
		List<string> results = Results(iap);

		// Only support and the first failure raise events. Restore, Close and the later purchase
		// raise none, yet both purchase ids reach IAP.purchases.
		iap.CheckSupported();
		iap.Purchase("cashpack1");
		iap.Restore();
		iap.Close();
		iap.Purchase("cashpack2");
		// The step lets Close's removal of the InAppPurchase object take effect before Find is
		// checked.
		Engine.Step();

		Assert.Equal(new string[] { "supported True", "failed Purchase not paid: cashpack1" }, results.ToArray());
		Assert.Equal(new string[] { "cashpack1", "cashpack2" }, IAP.purchases.ToArray());
		Assert.Contains("InAppPurchase Failed.", Log);
		Assert.Null(GameObject.Find("InAppPurchase"));
	}

	[Fact]
	public void APaidPurchaseSucceedsWithItsProductAndACancelReachesOnCanceled () {
		InAppPurchase iap = InAppPurchase.Create();
		List<string> results = Results(iap);
		// Payment is switched on for this one purchase only. The finally block restores it even if
		// the purchase throws.
		IAP.answerPaid = true;
		try {
			iap.Purchase("goldpack1");
		} finally {
			IAP.answerPaid = false;
		}
		// Swapping in the cancelling adapter makes the next purchase end in onCanceled.
		iap.InitAdapter(iap.gameObject.AddComponent<CancellingAdapter>());
		iap.Purchase("goldpack2");

		Assert.Equal(new string[] { "success goldpack1", "canceled goldpack2" }, results.ToArray());
	}
}
