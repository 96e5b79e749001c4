// Stand-in for the iOS Native plugin (StoreKit): transaction states.
public enum InAppPurchaseState
{
	Purchased,
	Restored,
	Deferred,
	Failed
}
