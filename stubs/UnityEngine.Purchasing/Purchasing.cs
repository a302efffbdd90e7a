// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: Initialize answers with the configured products; a purchase is declined (unpaid) unless a test paid for it with PurchasingStandIn.PayNextPurchase.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum PurchaseProcessingResult
    {
        /// <summary>The app has delivered the product; the store may finish the transaction.</summary>
        Complete,
        /// <summary>The app delivers later; the transaction stays open.</summary>
        Pending
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined
    }

    /// <summary>The app's side of the store: it hears how initialisation and purchases went.</summary>
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    /// <summary>The store, once initialised: its products and the way to buy them.</summary>
    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product);
    }

    /// <summary>Store-specific extras; none are used.</summary>
    public interface IExtensionProvider
    {
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }

        public ProductDefinition definition { get; private set; }

        /// <summary>Every configured product can be bought.</summary>
        public bool availableToPurchase { get { return true; } }

        /// <summary>The receipt of the last paid purchase (JSON with Store, TransactionID, Payload), else null.</summary>
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        private readonly List<Product> all;

        internal ProductCollection(List<Product> products)
        {
            all = products;
        }

        /// <summary>The product with that id, or null.</summary>
        public Product WithID(string id)
        {
            foreach (Product product in all)
            {
                if (product.definition.id == id)
                {
                    return product;
                }
            }
            return null;
        }

        internal bool Contains(Product product)
        {
            return all.Contains(product);
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    /// <summary>The store module (the device's app store).</summary>
    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        private StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    /// <summary>The products the app sells, gathered before Initialize.</summary>
    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Products.RemoveAll(p => p.id == id);
            Products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Connects to the store: answers listener.OnInitialized with a controller that sells the
        /// builder's products, or OnInitializeFailed(NoProductsAvailable) when there are none.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.Products.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            List<Product> products = new List<Product>();
            foreach (ProductDefinition definition in builder.Products)
            {
                products.Add(new Product(definition));
            }
            StoreController controller = new StoreController(listener, new ProductCollection(products));
            listener.OnInitialized(controller, controller);
        }
    }

    public static class PurchasingStandIn
    {
        /// <summary>True between PayNextPurchase and the purchase it pays for.</summary>
        internal static bool nextPurchasePaid;

        private static int transactionCount;

        /// <summary>
        /// Only a test calls this: the next InitiatePurchase (one only) is paid, so the listener
        /// gets ProcessPurchase with a receipt instead of OnPurchaseFailed.
        /// </summary>
        public static void PayNextPurchase()
        {
            nextPurchasePaid = true;
        }

        /// <summary>The receipt a paid purchase of productId gets: {"Store":"GooglePlay","TransactionID":...,"Payload":...}.</summary>
        internal static string MakeReceipt(string productId)
        {
            transactionCount++;
            string transactionId = "GPA.0000-0000-0000-" + transactionCount.ToString("00000");
            string payload = JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "orderId", transactionId },
                { "productId", productId },
                { "purchaseState", 0 }
            });
            return JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "Store", "GooglePlay" },
                { "TransactionID", transactionId },
                { "Payload", payload }
            });
        }
    }

    internal class StoreController : IStoreController, IExtensionProvider
    {
        private readonly IStoreListener listener;

        public StoreController(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        /// <summary>
        /// Asks the store to sell product. It is declined (OnPurchaseFailed PaymentDeclined: nobody
        /// paid) unless PurchasingStandIn.PayNextPurchase was called; then it gets a receipt and
        /// ProcessPurchase.
        /// </summary>
        public void InitiatePurchase(Product product)
        {
            if (product == null || !products.Contains(product))
            {
                Debug.Log("Purchasing: unknown product, purchase failed");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (!PurchasingStandIn.nextPurchasePaid)
            {
                Debug.Log("Purchasing: " + product.definition.id + " not paid, purchase failed");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            PurchasingStandIn.nextPurchasePaid = false;
            product.receipt = PurchasingStandIn.MakeReceipt(product.definition.id);
            Debug.Log("Purchasing: " + product.definition.id + " paid");
            PurchaseProcessingResult result = listener.ProcessPurchase(new PurchaseEventArgs(product));
            if (result == PurchaseProcessingResult.Pending)
            {
                Debug.Log("Purchasing: " + product.definition.id + " left pending by the app");
            }
        }
    }
}
