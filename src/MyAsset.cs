/*
 * Defines the Soomla store catalog that IAPController.Start passes to SoomlaStore.Initialize. Most
 * goods are single-use items used as numeric counters per season. Their item IDs ("Seasion" +
 * number + suffix) are the keys IAPController reads and writes. Seven lifetime goods are the
 * market products that unlock seasons 1 to 7. One virtual currency, SEASON_DATA, is the nominal
 * price of every counter item, and there are no currency packs or categories.
 */
using UnityEngine;

namespace Soomla.Store {
	public class MyAsset : IStoreAssets {

		public const string NO_ADS_LIFETIME_PRODUCT_ID = "WRIAPID";
		public const string SEASON1_PURCHABLE_PRODUCT_ID = "SEASON1_PURCHABLE_UNLOCK";
		public const string SEASON2_PURCHABLE_PRODUCT_ID = "SEASON2_PURCHABLE_UNLOCK";
		public const string SEASON3_PURCHABLE_PRODUCT_ID = "SEASON3_PURCHABLE_UNLOCK";
		public const string SEASON4_PURCHABLE_PRODUCT_ID = "SEASON4_PURCHABLE_UNLOCK";
		public const string SEASON5_PURCHABLE_PRODUCT_ID = "SEASON5_PURCHABLE_UNLOCK";
		public const string SEASON6_PURCHABLE_PRODUCT_ID = "SEASON6_PURCHABLE_UNLOCK";
		public const string SEASON7_PURCHABLE_PRODUCT_ID = "SEASON7_PURCHABLE_UNLOCK";
		public const string PASS = "PASS";
		/// <summary>
		/// These suffixes must match the literal suffixes IAPController appends, because balances
		/// are looked up by the joined item ID string.
		/// </summary>
		public const string COUNT = "_COUNT";
		public const string COLLECTED = "_COLLECTED";
		public const string SCORE = "_SCORE";
		public const string SEASON_UNLOCKED = "_UNLOCKED";

		/// <summary>
		/// The first argument is the good's name, "Seasion1" to "Seasion7". onMarketPurchase passes
		/// that name to unlockSeason, so it must equal the prefix of the matching _UNLOCKED item
		/// ID. The product ID serves as both the item ID and the market ID, and 0.99 is the price
		/// attached to it here.
		/// </summary>
		public static VirtualGood SEASON1_PURCHABLE = new LifetimeVG("Seasion1", "", SEASON1_PURCHABLE_PRODUCT_ID, new PurchaseWithMarket(SEASON1_PURCHABLE_PRODUCT_ID, 0.99));
		public static VirtualGood SEASON2_PURCHABLE = new LifetimeVG("Seasion2", "", SEASON2_PURCHABLE_PRODUCT_ID, new PurchaseWithMarket(SEASON2_PURCHABLE_PRODUCT_ID, 0.99));
		public static VirtualGood SEASON3_PURCHABLE = new LifetimeVG("Seasion3", "", SEASON3_PURCHABLE_PRODUCT_ID, new PurchaseWithMarket(SEASON3_PURCHABLE_PRODUCT_ID, 0.99));
		public static VirtualGood SEASON4_PURCHABLE = new LifetimeVG("Seasion4", "", SEASON4_PURCHABLE_PRODUCT_ID, new PurchaseWithMarket(SEASON4_PURCHABLE_PRODUCT_ID, 0.99));
		public static VirtualGood SEASON5_PURCHABLE = new LifetimeVG("Seasion5", "", SEASON5_PURCHABLE_PRODUCT_ID, new PurchaseWithMarket(SEASON5_PURCHABLE_PRODUCT_ID, 0.99));
		public static VirtualGood SEASON6_PURCHABLE = new LifetimeVG("Seasion6", "", SEASON6_PURCHABLE_PRODUCT_ID, new PurchaseWithMarket(SEASON6_PURCHABLE_PRODUCT_ID, 0.99));
		public static VirtualGood SEASON7_PURCHABLE = new LifetimeVG("Seasion7", "", SEASON7_PURCHABLE_PRODUCT_ID, new PurchaseWithMarket(SEASON7_PURCHABLE_PRODUCT_ID, 0.99));

		/// <summary>
		/// Each unlock flag is a SingleUseVG with the item ID "SeasionN_UNLOCKED". IAPController
		/// sets its balance directly with GiveItem and TakeItem, so the price of 1 SEASON_DATA is
		/// not spent in the shown code.
		/// </summary>
		public static VirtualGood SEASON1_UNLOCKED = new SingleUseVG("SEASON1_UNLOCKED", "", "Seasion1" + SEASON_UNLOCKED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON2_UNLOCKED = new SingleUseVG("SEASON2_UNLOCKED", "", "Seasion2" + SEASON_UNLOCKED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON3_UNLOCKED = new SingleUseVG("SEASON3_UNLOCKED", "", "Seasion3" + SEASON_UNLOCKED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON4_UNLOCKED = new SingleUseVG("SEASON4_UNLOCKED", "", "Seasion4" + SEASON_UNLOCKED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON5_UNLOCKED = new SingleUseVG("SEASON5_UNLOCKED", "", "Seasion5" + SEASON_UNLOCKED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON6_UNLOCKED = new SingleUseVG("SEASON6_UNLOCKED", "", "Seasion6" + SEASON_UNLOCKED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON7_UNLOCKED = new SingleUseVG("SEASON7_UNLOCKED", "", "Seasion7" + SEASON_UNLOCKED, new PurchaseWithVirtualItem("SEASON_DATA", 1));

		/// <summary>
		/// This is the only currency, and every PurchaseWithVirtualItem below refers to it by the
		/// item ID "SEASON_DATA", so renaming it means changing both places.
		/// </summary>
		public static VirtualCurrency SEASON_DATA = new VirtualCurrency("SEASON_DATA", "", "SEASON_DATA");

		/// <summary>
		/// Score, collected and count items follow the same ID pattern for every season.
		/// IAPController stores the best score, the collected total and a running count as their
		/// balances.
		/// </summary>
		public static VirtualGood SEASON1_SCORE = new SingleUseVG("SEASON1_SCORE", "", "Seasion1" + SCORE, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON1_COLLECTED = new SingleUseVG("SEASON1_COLLECTED", "", "Seasion1" + COLLECTED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON1_COUNT = new SingleUseVG("SEASON1_COUNT", "", "Seasion1" + COUNT, new PurchaseWithVirtualItem("SEASON_DATA", 1));

		public static VirtualGood SEASON2_SCORE = new SingleUseVG("SEASON2_SCORE", "", "Seasion2" + SCORE, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON2_COLLECTED = new SingleUseVG("SEASON2_COLLECTED", "", "Seasion2" + COLLECTED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON2_COUNT = new SingleUseVG("SEASON2_COUNT", "", "Seasion2" + COUNT, new PurchaseWithVirtualItem("SEASON_DATA", 1));

		public static VirtualGood SEASON3_SCORE = new SingleUseVG("SEASON3_SCORE", "", "Seasion3" + SCORE, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON3_COLLECTED = new SingleUseVG("SEASON3_COLLECTED", "", "Seasion3" + COLLECTED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON3_COUNT = new SingleUseVG("SEASON3_COUNT", "", "Seasion3" + COUNT, new PurchaseWithVirtualItem("SEASON_DATA", 1));

		public static VirtualGood SEASON4_SCORE = new SingleUseVG("SEASON4_SCORE", "", "Seasion4" + SCORE, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON4_COLLECTED = new SingleUseVG("SEASON4_COLLECTED", "", "Seasion4" + COLLECTED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON4_COUNT = new SingleUseVG("SEASON4_COUNT", "", "Seasion4" + COUNT, new PurchaseWithVirtualItem("SEASON_DATA", 1));

		public static VirtualGood SEASON5_SCORE = new SingleUseVG("SEASON5_SCORE", "", "Seasion5" + SCORE, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON5_COLLECTED = new SingleUseVG("SEASON5_COLLECTED", "", "Seasion5" + COLLECTED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON5_COUNT = new SingleUseVG("SEASON5_COUNT", "", "Seasion5" + COUNT, new PurchaseWithVirtualItem("SEASON_DATA", 1));

		public static VirtualGood SEASON6_SCORE = new SingleUseVG("SEASON6_SCORE", "", "Seasion6" + SCORE, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON6_COLLECTED = new SingleUseVG("SEASON6_COLLECTED", "", "Seasion6" + COLLECTED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON6_COUNT = new SingleUseVG("SEASON6_COUNT", "", "Seasion6" + COUNT, new PurchaseWithVirtualItem("SEASON_DATA", 1));

		public static VirtualGood SEASON7_SCORE = new SingleUseVG("SEASON7_SCORE", "", "Seasion7" + SCORE, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON7_COLLECTED = new SingleUseVG("SEASON7_COLLECTED", "", "Seasion7" + COLLECTED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON7_COUNT = new SingleUseVG("SEASON7_COUNT", "", "Seasion7" + COUNT, new PurchaseWithVirtualItem("SEASON_DATA", 1));

		/// <summary>
		/// Seasion8 has score, collected and count items but no unlock flag and no market product,
		/// which matches resetProfile setting only these three keys for it.
		/// </summary>
		public static VirtualGood SEASON8_SCORE = new SingleUseVG("SEASON8_SCORE", "", "Seasion8" + SCORE, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON8_COLLECTED = new SingleUseVG("SEASON8_COLLECTED", "", "Seasion8" + COLLECTED, new PurchaseWithVirtualItem("SEASON_DATA", 1));
		public static VirtualGood SEASON8_COUNT = new SingleUseVG("SEASON8_COUNT", "", "Seasion8" + COUNT, new PurchaseWithVirtualItem("SEASON_DATA", 1));

		/// <summary>
		/// Catalog version number; the store compares it between runs to decide whether to reload
		/// this catalog, so raise it whenever the goods change.
		/// </summary>
		public int GetVersion() {
			return 12;
		}

		/// <summary>
		/// No currency packs are sold, so SEASON_DATA has no market purchase path.
		/// </summary>
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[] {};
		}

		/// <summary>
		/// A key missing from this list has no store item behind its balance calls. The list holds
		/// seven seasons with four items each, Seasion8 with three, and the seven lifetime
		/// products, 38 goods in all.
		/// </summary>
		public VirtualGood[] GetGoods() {
			return new VirtualGood[] {
				SEASON1_UNLOCKED, SEASON1_COUNT, SEASON1_SCORE, SEASON1_COLLECTED,
				SEASON2_UNLOCKED, SEASON2_COUNT, SEASON2_SCORE, SEASON2_COLLECTED,
				SEASON3_UNLOCKED, SEASON3_COUNT, SEASON3_SCORE, SEASON3_COLLECTED,
				SEASON4_UNLOCKED, SEASON4_COUNT, SEASON4_SCORE, SEASON4_COLLECTED,
				SEASON5_UNLOCKED, SEASON5_COUNT, SEASON5_SCORE, SEASON5_COLLECTED,
				SEASON6_UNLOCKED, SEASON6_COUNT, SEASON6_SCORE, SEASON6_COLLECTED,
				SEASON7_UNLOCKED, SEASON7_COUNT, SEASON7_SCORE, SEASON7_COLLECTED,
				SEASON8_COUNT, SEASON8_SCORE, SEASON8_COLLECTED,
				SEASON1_PURCHABLE, SEASON2_PURCHABLE, SEASON3_PURCHABLE, SEASON4_PURCHABLE, SEASON5_PURCHABLE, SEASON6_PURCHABLE, SEASON7_PURCHABLE
			};
		}

		/// <summary>
		/// SEASON_DATA is registered here so the PurchaseWithVirtualItem prices above refer to a
		/// known item.
		/// </summary>
		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[] { SEASON_DATA };
		}

		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[] {};
		}
	}
}
