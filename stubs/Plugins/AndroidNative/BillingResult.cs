// Stand-in for the Android Native plugin (Google Play billing): the outcome of a billing call.
public class BillingResult
{
	private readonly bool success;
	private readonly GooglePurchaseTemplate purchaseTemplate;

	public BillingResult(bool success, GooglePurchaseTemplate purchase)
	{
		this.success = success;
		purchaseTemplate = purchase;
	}

	public bool isSuccess
	{
		get { return success; }
	}

	public GooglePurchaseTemplate purchase
	{
		get { return purchaseTemplate; }
	}
}
