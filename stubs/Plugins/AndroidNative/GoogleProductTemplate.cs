// Stand-in for the Android Native plugin (Google Play billing): a product the store lists.
public class GoogleProductTemplate
{
	public string SKU;
	public string title;
	public string description;
	public string price;
	public string priceCurrencyCode;
}
