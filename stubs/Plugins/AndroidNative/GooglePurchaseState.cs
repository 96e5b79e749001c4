// Stand-in for the Android Native plugin (Google Play billing): purchase states.
public enum GooglePurchaseState
{
	PURCHASED,
	CANCELED,
	REFUNDED
}
