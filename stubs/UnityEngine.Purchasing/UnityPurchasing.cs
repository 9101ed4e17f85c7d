// Stands in for Unity IAP (UnityEngine.Purchasing, classic IStoreListener API) with a store that has no
// billing behind it: it initialises with the configured products (no prices: it has no catalogue to read them
// from, so localizedPriceString is "") and answers every purchase as not paid (OnPurchaseFailed, PaymentDeclined).
// Test-side: UnityPurchasing.MarkNextPurchasePaid(productId) makes the store answer the next purchase of that
// product as paid (ProcessPurchase); Engine.Reset forgets such marks. Nothing in the game calls it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete }
	public enum InitializationFailureReason { }
	public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider { }

	public interface IGooglePlayConfiguration
	{
		void SetPublicKey(string key);
	}

	public static class GooglePlay { public const string Name = "GooglePlay"; }
	public static class AppleAppStore { public const string Name = "AppleAppStore"; }

	// Store-specific ids of one product: new IDs { { "id", GooglePlay.Name }, ... }.
	public class IDs : IEnumerable
	{
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (string s in stores) ids[s] = id; }
		public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; } = string.Empty;
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; } = new ProductMetadata();
		public bool availableToPurchase { get { return true; } }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();
		public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		class GooglePlayConfiguration : IGooglePlayConfiguration { public void SetPublicKey(string key) { } }
		internal readonly ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		public T Configure<T>() where T : IGooglePlayConfiguration { return (T)(IGooglePlayConfiguration)new GooglePlayConfiguration(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			if (products.WithID(id) == null)
				products.all.Add(new Product { definition = new ProductDefinition { id = id } });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		class Store : IStoreController, IExtensionProvider
		{
			public IStoreListener listener;
			public ProductCollection products { get; set; }

			public void InitiatePurchase(Product product)
			{
				if (product != null && paidNext.Remove(product.definition.id))
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				else
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}

		static readonly HashSet<string> paidNext = new HashSet<string>();

		static UnityPurchasing() { Engine.Resetting += paidNext.Clear; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store { listener = listener, products = builder.products };
			listener.OnInitialized(store, store);
		}

		// For tests only: the next purchase of productId is answered as paid.
		public static void MarkNextPurchasePaid(string productId) { paidNext.Add(productId); }
	}
}

namespace UnityEngine.Purchasing.Security
{
	public class CrossPlatformValidator { }
}
