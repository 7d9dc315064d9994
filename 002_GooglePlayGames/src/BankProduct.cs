/*
 * Holds a product's price and currency as strings, both set through the constructor.
 */
using UnityEngine;

public class BankProduct
{
	public string price;
	public string currency;

	public BankProduct(string price, string currency)
	{
		this.price = price;
		this.currency = currency;
	}
}
