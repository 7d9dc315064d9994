// Stand-in for the Prime31 IAP combo plug-in's product (IAPProduct): only the members the game reads.
/// <summary>
/// A store product as the IAP stand-in reports it. The price is the store's formatted string; it must
/// not start with a letter (e.g. "$0.99" or "59,00 руб.", not "US$0.99"), because Prime31Bank stops
/// reading the price at the first letter.
/// </summary>
public class IAPProduct {
	public string productId;
	public string price;
	public string currencyCode;
}
