// Stand-in for the OpenIAB in-app billing plugin (namespace OnePF): billing answers unpaid. init reports billing supported,
// queryInventory answers the owned purchases (none unless a test completed one), purchaseProduct fails; only a test's own
// call to OpenIAB.CompletePurchaseForTest makes a purchase succeed. Events are raised next frame (Engine.Post).
using System;
using System.Collections.Generic;

namespace OnePF
{
	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public enum OptionsVerifyMode
	{
		VERIFY_EVERYTHING = 0,
	}

	public enum SearchStrategy
	{
		INSTALLER_THEN_BEST_FIT = 2,
	}

	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
		public bool checkInventory = true;
		public OptionsVerifyMode verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		public SearchStrategy storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
	}

	public class Purchase
	{
		public readonly string Sku;
		public readonly string DeveloperPayload;

		internal Purchase(string sku, string developerPayload)
		{
			Sku = sku;
			DeveloperPayload = developerPayload;
		}

		public override string ToString()
		{
			return "SKU:" + Sku + ";DeveloperPayload:" + DeveloperPayload;
		}
	}

	public class Inventory
	{
		readonly List<Purchase> purchases;

		internal Inventory(List<Purchase> purchases)
		{
			this.purchases = purchases;
		}

		public Purchase GetPurchase(string sku)
		{
			return purchases.Find(p => p.Sku == sku);
		}
	}

	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
		public static event Action<string> transactionRestoredEvent;
		public static event Action restoreSucceededEvent;
		public static event Action<string> restoreFailedEvent;

		internal static void Reset()
		{
			billingSupportedEvent = null;
			billingNotSupportedEvent = null;
			queryInventorySucceededEvent = null;
			queryInventoryFailedEvent = null;
			purchaseSucceededEvent = null;
			purchaseFailedEvent = null;
			consumePurchaseSucceededEvent = null;
			consumePurchaseFailedEvent = null;
			transactionRestoredEvent = null;
			restoreSucceededEvent = null;
			restoreFailedEvent = null;
		}

		internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
		internal static void QueryInventorySucceeded(Inventory inventory) { queryInventorySucceededEvent?.Invoke(inventory); }
		internal static void PurchaseSucceeded(Purchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
		internal static void PurchaseFailed(int errorCode, string error) { purchaseFailedEvent?.Invoke(errorCode, error); }
		internal static void ConsumePurchaseSucceeded(Purchase purchase) { consumePurchaseSucceededEvent?.Invoke(purchase); }
		internal static void ConsumePurchaseFailed(string error) { consumePurchaseFailedEvent?.Invoke(error); }
	}

	public static class OpenIAB
	{
		// Payment was not made: the code of a purchase the user did not complete.
		const int UNPAID = 1;

		// Purchases completed and not yet consumed.
		static readonly List<Purchase> owned = new List<Purchase>();

		// Forgets owned purchases and every subscriber (host use between runs).
		public static void Reset()
		{
			owned.Clear();
			OpenIABEventManager.Reset();
		}

		// Store product ids matter only to a real store.
		public static void mapSku(string sku, string storeName, string storeSku)
		{
		}

		public static void init(Options options)
		{
			UnityEngine.Engine.Post(OpenIABEventManager.BillingSupported);
		}

		public static void queryInventory(string[] skus)
		{
			Inventory inventory = new Inventory(owned.FindAll(p => Array.IndexOf(skus, p.Sku) >= 0));
			UnityEngine.Engine.Post(() => OpenIABEventManager.QueryInventorySucceeded(inventory));
		}

		public static void purchaseProduct(string sku, string developerPayload = "")
		{
			UnityEngine.Engine.Post(() => OpenIABEventManager.PurchaseFailed(UNPAID, "Purchase of " + sku + " not paid"));
		}

		public static void consumeProduct(Purchase purchase)
		{
			if (purchase != null && owned.Remove(purchase))
				UnityEngine.Engine.Post(() => OpenIABEventManager.ConsumePurchaseSucceeded(purchase));
			else
				UnityEngine.Engine.Post(() => OpenIABEventManager.ConsumePurchaseFailed("Item not owned"));
		}

		// Test only: the store reports a paid purchase of sku, now.
		internal static void CompletePurchaseForTest(string sku)
		{
			Purchase purchase = new Purchase(sku, "");
			owned.Add(purchase);
			OpenIABEventManager.PurchaseSucceeded(purchase);
		}
	}
}
