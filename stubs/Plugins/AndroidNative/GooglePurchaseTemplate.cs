// Stand-in for the Android Native plugin (Google Play billing): one purchase and its state.
public class GooglePurchaseTemplate
{
	public string SKU;
	public GooglePurchaseState state;
}
