// Stand-in for the Soomla store SDK (namespace Soomla.Store). There is no market and no payment
// here: it keeps the goods that it is initialised with and answers unpaid. A purchase is reported
// cancelled and a restore finds nothing; only a caller's own call of StoreEvents.OnMarketPurchase
// stands for a paid purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class PurchaseType
    {
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public readonly string productId;
        public readonly double price;

        public PurchaseWithMarket(string productId, double price)
        {
            this.productId = productId;
            this.price = price;
        }
    }

    public class PurchasableVirtualItem
    {
        public readonly string Name, Description, ItemId;
        public readonly PurchaseType PurchaseType;

        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
            PurchaseType = purchaseType;
        }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class VirtualCurrency
    {
    }

    public class VirtualCurrencyPack
    {
    }

    public class VirtualCategory
    {
    }

    public class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static Action<PurchasableVirtualItem, string> OnMarketPurchaseDeferred;
        public static Action<bool> OnRestoreTransactionsFinished;
    }

    public class SoomlaStore
    {
        static VirtualGood[] goods = new VirtualGood[0];

        public static void Initialize(IStoreAssets storeAssets)
        {
            goods = storeAssets.GetGoods();
        }

        public static void BuyMarketItem(string productId, string payload)
        {
            VirtualGood good = goods.FirstOrDefault(g => (g.PurchaseType as PurchaseWithMarket)?.productId == productId);
            Host.Print("SoomlaStore: " + productId + " not paid, purchase cancelled");
            if (good != null)
                StoreEvents.OnMarketPurchaseCancelled?.Invoke(good);
        }

        public static void RestoreTransactions()
        {
            Host.Print("SoomlaStore: no purchases to restore");
            StoreEvents.OnRestoreTransactionsFinished?.Invoke(false);
        }
    }

    public class StoreInventory
    {
        /// <summary>
        /// Balances live only in this static dictionary, so they start empty on each run; Soomla
        /// keeps them in its local storage.
        /// </summary>
        static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        public static void TakeItem(string itemId, int amount)
        {
            balances.TryGetValue(itemId, out int balance);
            balances[itemId] = Math.Max(0, balance - amount);
        }
    }
}
