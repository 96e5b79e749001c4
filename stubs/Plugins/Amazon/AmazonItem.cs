// Stand-in of the Amazon In-App Purchasing plug-in (legacy): a product's item data.
public class AmazonItem
{
	public string sku;
	public string title;
	public string description = string.Empty;
	public string price = string.Empty;
}
