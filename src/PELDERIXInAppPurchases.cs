using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// This class defines our game economy, which includes virtual goods,
/// currencies, currency packs and categories.
/// </summary>
public class PELDERIXInAppPurchases : MonoBehaviour, IStoreAssets {
	private string[] SKUs = new string[] {
        "com.pelderix.modern.multi.level.parking.sim.removeads",
        "com.pelderix.modern.multi.level.parking.sim.unlockalllevels" 
    };
    public static PELDERIXInAppPurchases instance;
    private static IGSSInAppPurchases callbackObj;

    public VirtualGood[] VirtualGoodslist;

    /// <summary>
    ///  see parent.
    /// </summary>
    public int GetVersion() {
        return 1;
    }

    /// <summary>
    ///  see parent.
    /// </summary>
    public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[]{};
    }

    /// <summary>
    ///  see parent.
    /// </summary>
    public VirtualGood[] GetGoods() {
        // Each SKU serves as both item id and market product id, so callbacks receive the SKU as
        // ItemId.
        VirtualGoodslist = new VirtualGood[SKUs.Length];
        for(int i = 0; i < SKUs.Length; i++){
            VirtualGoodslist[i] = new SingleUseVG(
                "name" + i,
                string.Empty,
                SKUs[i], 
                new PurchaseWithMarket(SKUs[i], 1.0)
            );
        }

        return VirtualGoodslist;
    }

    /// <summary>
    ///  see parent.
    /// </summary>
    public VirtualCurrencyPack[] GetCurrencyPacks() {
        return new VirtualCurrencyPack[]{};
    }

    /// <summary>
    ///  see parent.
    /// </summary>
    public VirtualCategory[] GetCategories() {
        return new VirtualCategory[] {};
    }

    /// <summary>
    ///  initiaite ourself as singleton.
    /// </summary>
    private void Awake() {
	    if (instance == null) {
	    	instance = this;
	    } else if (instance != this) {
	      	Destroy(gameObject);     
	    }
	    
	    // The object persists across scene loads so the store event handlers stay subscribed.
	    DontDestroyOnLoad(gameObject); 
	}

    /// <summary>
    ///  Setup Soomla
    /// </summary>
	private void Start() {
        // A duplicate is destroyed only at the end of its frame; only the kept instance sets up.
        if (instance != this)
            return;
        StoreEvents.OnMarketPurchase += PurchaseSuccessful;
        StoreEvents.OnMarketPurchaseCancelled += PurchaseCanceled;
        StoreEvents.OnMarketPurchaseDeferred += PurchaseDeffered;
        StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
        // Please do not Change PELDERIXInAppPurchases Instance. Call PELDERIXInAppPurchases thorugh PELDERIXInAppPurchases.instance only.
        SoomlaStore.Initialize(new PELDERIXInAppPurchases());
	}

    /// <summary>
    /// call this function id user want to make purchase
    /// </summary>
    public static void PurchaseItem(string sku, MonoBehaviour context) {
        if(context != null){
            // Only one caller is kept, and each purchase replaces it; a context not implementing
            // IGSSInAppPurchases leaves it null and the result goes unreported.
            callbackObj = context as IGSSInAppPurchases;
            SoomlaStore.BuyMarketItem(sku, "payload");
        }
    }

    public static void restorePurchases() {
        SoomlaStore.RestoreTransactions();
    }

    private static void PurchaseSuccessful(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
        if(callbackObj != null){
            // The balance is taken back right away; the calling screen, not Soomla inventory,
            // applies what the purchase unlocks.
            StoreInventory.TakeItem(pvi.ItemId, 1);
            callbackObj.PurchaseSuccessful(pvi.ItemId);
            Debug.Log("InAppPurchases::callbackObj.PurchaseSuccessful");
        } 
    }

    public void onRestoreTransactionsFinished(bool success) {
        if(success && callbackObj != null){
            // Restore reports the literal id "restored" rather than a SKU, so callers must handle
            // that id.
            callbackObj.PurchaseSuccessful("restored");
            Debug.Log("InAppPurchases::callbackObj.PurchaseSuccessful");
        }
    }

    public void PurchaseCanceled(PurchasableVirtualItem pvi) {
        if(callbackObj != null){
            callbackObj.PurchaseCanceled(pvi.ItemId);
        }
    }

    public void PurchaseDeffered(PurchasableVirtualItem pvi, string payload) {
        if(callbackObj != null){
            // Deferred purchases reach the caller as cancellations.
            callbackObj.PurchaseCanceled(pvi.ItemId);
        }
    }
}
