// Stand-in of the Amazon In-App Purchasing plug-in (legacy): the requests; answers come as AmazonIAPManager events.
public static class AmazonIAP
{
	public static void initiateItemDataRequest(string[] items)
	{
		AmazonIAPManager.ItemDataRequest(items);
	}

	public static void initiatePurchaseRequest(string sku)
	{
		AmazonIAPManager.PurchaseRequest(sku);
	}
}
