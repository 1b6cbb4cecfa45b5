// Stand-in for the Soomla store SDK (not here): it keeps each item's balance in memory, and its billing
// answers unpaid unless a test's own call sets StoreInventory.billingPaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store {

	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualGood[] GetGoods();
		VirtualCurrency[] GetCurrencies();
		VirtualCategory[] GetCategories();
	}

	public class VirtualItem {
		public string Name;
		public string ItemId;

		/// <summary>
		/// The description is dropped here; Soomla's VirtualItem keeps it.
		/// </summary>
		public VirtualItem(string name, string description, string itemId) {
			Name = name;
			ItemId = itemId;
		}
	}

	public class PurchasableVirtualItem : VirtualItem {
		public PurchaseType PurchaseType;

		public PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) {
			PurchaseType = purchaseType;
		}
	}

	public class VirtualGood : PurchasableVirtualItem {
		public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
		}
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
		}
	}

	public class SingleUseVG : VirtualGood {
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
		}
	}

	public class VirtualCurrency : VirtualItem {
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) {
		}
	}

	public class VirtualCurrencyPack {
	}

	public class VirtualCategory {
	}

	public class PurchaseType {
	}

	public class PurchaseWithMarket : PurchaseType {
		public MarketItem MarketItem;

		/// <summary>
		/// The price is dropped here; Soomla's MarketItem keeps it.
		/// </summary>
		public PurchaseWithMarket(string productId, double price) {
			MarketItem = new MarketItem(productId);
		}
	}

	public class PurchaseWithVirtualItem : PurchaseType {
		public string TargetItemId;
		public int Amount;

		public PurchaseWithVirtualItem(string targetItemId, int amount) {
			TargetItemId = targetItemId;
			Amount = amount;
		}
	}

	public class MarketItem {
		public string ProductId;

		public MarketItem(string productId) {
			ProductId = productId;
		}
	}

	public class VirtualItemNotFoundException : UnityException {
		public VirtualItemNotFoundException(string itemId) : base("no virtual good has the id " + itemId) {
		}
	}

	public static class StoreEvents {
		public static Action OnSoomlaStoreInitialized;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action<List<MarketItem>> OnMarketItemsRefreshFinished;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
	}

	public static class SoomlaStore {
		internal static Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();

		// registers the goods and currencies; the balances stay
		public static void Initialize(IStoreAssets storeAssets) {
			foreach (VirtualItem item in storeAssets.GetGoods()) {
				items[item.ItemId] = item;
			}
			foreach (VirtualItem item in storeAssets.GetCurrencies()) {
				items[item.ItemId] = item;
			}
			if (StoreEvents.OnSoomlaStoreInitialized != null) {
				StoreEvents.OnSoomlaStoreInitialized();
			}
		}
	}

	public static class StoreInventory {
		// HOST: the billing stand-in's switch, which only a test's own call sets
		public static bool billingPaid;
		static Dictionary<string, int> balances = new Dictionary<string, int>();

		/// <summary>
		/// An id that was never given reads as 0 here, where Soomla's StoreInventory throws
		/// VirtualItemNotFoundException.
		/// </summary>
		public static int GetItemBalance(string itemId) {
			int balance;
			balances.TryGetValue(itemId, out balance);
			return balance;
		}

		public static void GiveItem(string itemId, int amount) {
			balances[itemId] = GetItemBalance(itemId) + amount;
		}

		public static void TakeItem(string itemId, int amount) {
			balances[itemId] = Math.Max(0, GetItemBalance(itemId) - amount);
		}

		// a market good goes to billing; a good priced in another item is paid with it
		public static void BuyItem(string itemId) {
			VirtualItem item;
			SoomlaStore.items.TryGetValue(itemId, out item);
			VirtualGood good = item as VirtualGood;
			if (good == null) {
				throw new VirtualItemNotFoundException(itemId);
			}
			PurchaseWithMarket market = good.PurchaseType as PurchaseWithMarket;
			if (market != null) {
				Debug.Log("billing: " + market.MarketItem.ProductId + (billingPaid ? " paid" : " not paid"));
				if (!billingPaid) {
					return;
				}
			} else {
				PurchaseWithVirtualItem price = (PurchaseWithVirtualItem)good.PurchaseType;
				// Too low a balance throws a plain UnityException here, where Soomla throws
				// InsufficientFundsException.
				if (GetItemBalance(price.TargetItemId) < price.Amount) {
					throw new UnityException("not enough " + price.TargetItemId + " for " + itemId);
				}
				TakeItem(price.TargetItemId, price.Amount);
			}
			GiveItem(itemId, 1);
			if (market != null && StoreEvents.OnMarketPurchase != null) {
				StoreEvents.OnMarketPurchase(good, "", new Dictionary<string, string>());
			}
		}
	}
}
