// Stand-in for the iOS Native plugin (StoreKit): one transaction and its state.
public class IOSStoreKitResponse
{
	public string productIdentifier;
	public InAppPurchaseState state;
}
