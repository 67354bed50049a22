// Stand-in for the app store behind Unity IAP (UnityPurchasing.Initialize and the store controller): it
// initializes on a later frame with the products the builder listed, without prices or titles, and answers
// every purchase on a later frame as not paid (OnPurchaseFailed, PaymentDeclined). Only a test's own call
// `StandInStore.Pays = true` makes it pay: ProcessPurchase then gets the product with a Google-Play-shaped
// receipt. Restore answers false.
using System;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine.Purchasing
{
    /// <summary>The test switch of the store stand-in. Nothing in the game or host sets it; Engine.Reset clears it.</summary>
    public static class StandInStore
    {
        /// <summary>When true, purchases are paid and reach ProcessPurchase with a receipt.</summary>
        public static bool Pays;

        static StandInStore()
        {
            Later.OnReset(() =>
            {
                Pays = false;
                s_Orders = 0;
            });
        }

        internal static int s_Orders;
        static readonly JsonSerializerOptions s_Plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>{"Store","TransactionID","Payload"}, the Payload a JSON string with "json" (the order) and "signature".</summary>
        internal static string Receipt(Product product)
        {
            s_Orders++;
            string order = "STANDIN." + s_Orders;
            JsonObject json = new JsonObject
            {
                ["orderId"] = order,
                ["productId"] = product.definition.storeSpecificId,
                ["purchaseState"] = 0,
                ["purchaseToken"] = "standin-token-" + s_Orders
            };
            JsonObject payload = new JsonObject
            {
                ["json"] = json.ToJsonString(s_Plain),
                ["signature"] = "standin-signature"
            };
            JsonObject receipt = new JsonObject
            {
                ["Store"] = GooglePlay.Name,
                ["TransactionID"] = order,
                ["Payload"] = payload.ToJsonString(s_Plain)
            };
            return receipt.ToJsonString(s_Plain);
        }
    }

    public abstract class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Product[] products = builder.m_Products.ConvertAll(d => new Product(d, new ProductMetadata("", ""))).ToArray();
            StoreController controller = new StoreController(listener, new ProductCollection(products));
            Debug.Log("Store: initializing with " + products.Length + " products (stand-in store, no prices)");
            Later.Run(() => listener.OnInitialized(controller, controller));
        }
    }

    class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener m_Listener;

        internal StoreController(IStoreListener listener, ProductCollection products)
        {
            m_Listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        public void InitiatePurchase(Product product)
        {
            if (product == null) return;
            Later.Run(() =>
            {
                if (StandInStore.Pays)
                {
                    product.receipt = StandInStore.Receipt(product);
                    Debug.Log("Store: " + product.definition.id + " paid (test switch)");
                    m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    Debug.Log("Store: " + product.definition.id + " not paid (stand-in store)");
                    m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            });
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return this is T extension ? extension : default(T);
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            Debug.Log("Store: restore finds nothing (stand-in store)");
            if (callback != null) Later.Run(() => callback(false));
        }
    }
}
