// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service. Nothing is ever paid here: a
// purchase is answered unpaid (OnPurchaseFailed) on a later frame. Only a test's own call to
// StandInStore.MarkPaid makes a product count as paid; then ProcessPurchase is called instead, and
// RestoreTransactions restores exactly the products so marked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum FakeStoreUIMode { Default, StandardUser, DeveloperUser }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public static class GooglePlay { public const string Name = "GooglePlay"; }
	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class MacAppStore { public const string Name = "MacAppStore"; }
	public static class WindowsStore { public const string Name = "WinRT"; }
	public static class AmazonApps { public const string Name = "AmazonApps"; }

	public interface IStoreExtension { }
	public interface IStoreConfiguration { }
	public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }

	public interface IAppleExtensions : IStoreExtension
	{
		void RegisterPurchaseDeferredListener(Action<Product> callback);
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule
	{
		public FakeStoreUIMode useFakeStoreUIMode;
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	/// <summary>Store-specific ids of one product.</summary>
	public class IDs : IEnumerable
	{
		readonly Dictionary<string, string> byStore = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (string s in stores) byStore[s] = id; }
		public IEnumerator GetEnumerator() { return byStore.GetEnumerator(); }
	}

	public class ConfigurationBuilder : IGooglePlayConfiguration
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();
		internal string publicKey;

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public T Configure<T>() where T : IStoreConfiguration { return (T)(object)this; }
		public void SetPublicKey(string key) { publicKey = key; }

		/// <summary>
		/// storeIDs is ignored in this stub, unlike Unity IAP, which keeps each product's
		/// store-specific ids.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			definitions.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public ProductType type { get; internal set; }
	}

	public class ProductMetadata
	{
		/// <summary>Empty unless a test sets it.</summary>
		public string localizedPriceString = string.Empty;
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; }
		/// <summary>
		/// The receipt is never set in this stub, so it stays null even after a purchase, whereas
		/// Unity IAP fills it for purchased products.
		/// </summary>
		public string receipt { get; internal set; }
	}

	public class ProductCollection
	{
		public Product[] all { get; internal set; }
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// OnInitialized is called before Initialize returns in this stub, whereas Unity IAP
		/// answers later, once the store has replied.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new StandInStore(listener, builder.definitions);
			listener.OnInitialized(store, store);
		}
	}

	/// <summary>The billing service's side: answers on the engine's next frame.</summary>
	public class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		static readonly HashSet<string> paid = new HashSet<string>();
		readonly IStoreListener listener;
		Action<Product> deferred;

		internal StandInStore(IStoreListener listener, List<ProductDefinition> definitions)
		{
			this.listener = listener;
			products = new ProductCollection { all = definitions.Select(d => new Product { definition = d, metadata = new ProductMetadata() }).ToArray() };
		}

		/// <summary>A test's own call: the product counts as paid from now on.</summary>
		public static void MarkPaid(string productId) { paid.Add(productId); }

		internal static void Reset() { paid.Clear(); }

		public ProductCollection products { get; private set; }

		public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

		public void InitiatePurchase(Product product)
		{
			Later(() =>
			{
				// Every unpaid purchase fails with PaymentDeclined here, while Unity IAP reports
				// the reason the store gives.
				if (paid.Contains(product.definition.id))
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				else
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			});
		}

		/// <summary>
		/// The callback is stored but never called in this stub, whereas Unity IAP calls it for
		/// deferred purchases on Apple stores.
		/// </summary>
		public void RegisterPurchaseDeferredListener(Action<Product> callback) { deferred = callback; }

		public void RestoreTransactions(Action<bool> callback)
		{
			Later(() =>
			{
				foreach (Product p in products.all.Where(p => paid.Contains(p.definition.id)))
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
				callback(true);
			});
		}

		static void Later(Action action)
		{
			Engine.tasks.Add(() =>
			{
				action();
				return false;
			});
		}
	}
}
