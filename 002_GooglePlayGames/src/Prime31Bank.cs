/*
 * Bank backed by the Prime31 IAP plugin. LoadProducts requests product data and flattens it into
 * 'id;price;currency|' records for LoadingProductsResponce. GetProductsByData parses those records
 * back into the products dictionary. AddPayment buys a consumable and reports success or failure
 * along with the plugin's message.
 */
using UnityEngine;
using System.Collections.Generic;

public class Prime31Bank : Bank
{
	public enum AppsFlyerEvent
	{
		purchase,
		purchaseSandbox,
		purchaseNotValidated,
		purchaseFake,
	}
	
	private const string ANDROID_API_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	
	public Prime31Bank ()
	{
		IAP.init(ANDROID_API_KEY);
	}
	
	public override void LoadProducts(string[] productIdentifiers)
	{
		IAP.requestProductData(productIdentifiers, productIdentifiers, delegate(List<IAPProduct> list) {
			string text = string.Empty;
			if (list != null) {
				foreach (IAPProduct product in list) {
					text += string.Format("{0};{1};{2}|", product.productId, product.price, product.currencyCode);
				}
			}
			LoadingProductsResponce(text);
		});
	}
	
	public override void AddPayment (string productIdentifier)
	{
		IAP.purchaseConsumableProduct(productIdentifier, delegate(bool flag, string message) {
				if (flag) {
					PaymentSuccessful(Operation.IAP, message);
				} else {
					PaymentFailed(message);
				}
		});
	}
	
	private void TrackAppsFlyerEvent (AppsFlyerEvent eventType, string productId)
	{
		BankProduct product = products [productId];
	}
	
	public override void GetProductsByData(string data) {
		products = new Dictionary<string, BankProduct> ();
		
		// Dropping empty entries discards the empty piece after the trailing '|'.
		string[] productsDatas = data.Split(new char[] {'|'}, System.StringSplitOptions.RemoveEmptyEntries);
		foreach(string productDataString in productsDatas) {
			string[] productData = productDataString.Split(new char[] {';'});
			string price = string.Empty;
			// Keeps digits, commas and dots, skips other symbols and stops at the first letter.
			// For example, '$1.99' becomes '1.99' and '1,99 EUR' becomes '1,99'.
			for(int i = 0; i < productData[1].Length; i++) {
				if(char.IsNumber(productData[1][i]) || productData[1][i] == ',' || productData[1][i] == '.') {
					price += productData[1][i];
				} else if(char.IsLetter(productData[1][i])) {
					break;
				}
			}
			BankProduct productInfo = new BankProduct(price, productData[2]);
			// A duplicate product id makes Add throw.
			products.Add(productData[0], productInfo);
		}
	}
}
