// Stand-in for the iOS Native plugin (StoreKit): a product the store lists.
public class IOSProductTemplate
{
	public string id;
	public string title;
	public string description;
	public string price;
	public string currencyCode;
}
