// Stand-in for Unity IAP's types (UnityEngine.Purchasing, the IStoreListener API): products, their
// definitions and metadata, the configuration builder and the listener/controller/extension interfaces.
// The store itself is in StandInStore.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        /// <summary>
        /// No Subscription member here, unlike Unity IAP's ProductType.
        /// </summary>
        Consumable = 0,
        NonConsumable = 1
    }

    public enum PurchaseProcessingResult
    {
        Complete = 0,
        Pending = 1
    }

    public enum InitializationFailureReason
    {
        /// <summary>
        /// Only one reason here; Unity IAP also has NoProductsAvailable and AppNotKnown.
        /// </summary>
        PurchasingUnavailable = 0
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable = 0,
        PaymentDeclined = 5
    }

    public class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    /// <summary>A product's id per store: filled with a collection initializer {{ id, storeName }, …}.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> m_IdByStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores) m_IdByStore[store] = id;
        }

        internal string For(string store)
        {
            string id;
            return m_IdByStore.TryGetValue(store, out id) ? id : null;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return m_IdByStore.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id, string storeSpecificId)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
        }

        public string id { get; private set; }
        internal string storeSpecificId { get; private set; }
    }

    public class ProductMetadata
    {
        internal ProductMetadata(string title, string price)
        {
            localizedTitle = title;
            localizedPriceString = price;
        }

        public string localizedTitle { get; private set; }
        public string localizedPriceString { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        /// <summary>
        /// Always true here; in Unity IAP it reflects what the store reported for the product.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
        public string receipt { get; internal set; }
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
    }

    /// <summary>The products in the order the builder added them.</summary>
    public class ProductCollection
    {
        readonly Product[] m_Products;

        internal ProductCollection(Product[] products) { m_Products = products; }

        public Product[] all { get { return (Product[])m_Products.Clone(); } }

        public Product WithID(string id) { return Array.Find(m_Products, p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }

        public Product purchasedProduct { get; private set; }
    }

    public interface IPurchasingModule { }

    public abstract class AbstractPurchasingModule : IPurchasingModule { }

    public class StandardPurchasingModule : AbstractPurchasingModule
    {
        StandardPurchasingModule() { }

        /// <summary>
        /// A new module per call here, where Unity IAP hands back one shared instance.
        /// </summary>
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> m_Products = new List<ProductDefinition>();

        ConfigurationBuilder() { }

        /// <summary>
        /// The modules are ignored here; Unity IAP's builder takes its stores from them.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>Adds a product; the store-specific id is the Google Play one (the stand-in runs as Android).</summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // The product type is dropped, unlike Unity IAP's ProductDefinition, which keeps it.
            string storeId = storeIDs == null ? null : storeIDs.For(GooglePlay.Name);
            m_Products.Add(new ProductDefinition(id, storeId ?? id));
            return this;
        }
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreController
    {
        /// <summary>
        /// Unity IAP's controller also has ConfirmPendingPurchase, which this interface lacks.
        /// </summary>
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
}
