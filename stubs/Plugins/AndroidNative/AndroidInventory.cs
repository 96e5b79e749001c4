// Stand-in for the Android Native plugin (Google Play billing): the products listed and the purchases owned.
using System.Collections.Generic;

public class AndroidInventory
{
	private readonly List<GoogleProductTemplate> productList = new List<GoogleProductTemplate>();
	private readonly List<GooglePurchaseTemplate> purchaseList = new List<GooglePurchaseTemplate>();

	public List<GoogleProductTemplate> products
	{
		get { return productList; }
	}

	public List<GooglePurchaseTemplate> purchases
	{
		get { return purchaseList; }
	}
}
