/*
 * Bank that needs no store. LoadProducts echoes the ids joined by commas, and GetProductsByData
 * turns each non-empty id into a product priced '0' in 'usd'. AddPayment reports immediate success
 * as a sandbox purchase.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestBank : Bank 
{
	public TestBank()
	{
	}
	
	public override void LoadProducts(string[] productIdentifiers)
	{
		string data = string.Join(",", productIdentifiers);
		Debug.Log("LoadProductsFromAppleServer : " + data);
		LoadingProductsResponce(data);
	}
	
	public override void AddPayment (string productIdentifier)
	{
		Debug.Log("AddPayment : " + productIdentifier);
		PaymentSuccessful(Operation.IAPSandbox, productIdentifier);
	}
	
	public override void GetProductsByData(string data) {
		Debug.Log("CashShop -> GetProductsByData " + data);
		
		products = new Dictionary<string, BankProduct> ();
		
		string[] productsIdentifiers = data.Split(new char[] {','});
		foreach(string identifier in productsIdentifiers) {
			if(identifier.Length > 0) {
				products.Add(identifier, new BankProduct("0", "usd"));
			}
		}
	}
}
