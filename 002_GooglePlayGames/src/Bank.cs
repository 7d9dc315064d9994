/*
 * Abstract in-app purchase provider: subclasses implement loading and payment, then call the
 * protected helpers, which raise the matching events to any subscribers; with none attached, each
 * helper does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Bank
{
	public Dictionary<string, BankProduct> products;
	public event System.Action<Bank, string> onLoadingProductsResponce;
	public event System.Action<Bank, Operation, string> onPaymentSuccessful;
	public event System.Action<Bank, string> onPaymentFailed;
	public abstract void LoadProducts(string[] productIdentifiers);
	public abstract void GetProductsByData(string data);
	public abstract void AddPayment(string productIdentifier);
	
	protected void LoadingProductsResponce(string productsData)
	{
		if(onLoadingProductsResponce != null)
			onLoadingProductsResponce(this, productsData);
	}

	protected void PaymentFailed(string error)
	{
		if(onPaymentFailed != null)
			onPaymentFailed(this, error);
	}

	/// <summary>
	/// A subclass that omits answer sends subscribers an empty string rather than null.
	/// </summary>
	protected void PaymentSuccessful(Operation operation, string answer = "")
	{
		if(onPaymentSuccessful != null)
			onPaymentSuccessful(this, operation, answer);
	}
}
