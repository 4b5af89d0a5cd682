/// <summary>
/// The screen that asked for a purchase; PELDERIXInAppPurchases reports the store's answer to it.
/// </summary>
public interface IGSSInAppPurchases {

	void PurchaseSuccessful(string id);

	void PurchaseCanceled(string sku);
}
