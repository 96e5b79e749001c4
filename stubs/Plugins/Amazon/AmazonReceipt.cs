// Stand-in of the Amazon In-App Purchasing plug-in (legacy): the receipt of a paid purchase.
public class AmazonReceipt
{
	public string sku;
}
