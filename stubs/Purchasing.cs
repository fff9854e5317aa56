// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service. It answers unpaid: every
// purchase fails and a restore finds nothing, unless a test's own call adds the product to paidByTest.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IStoreListener {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController {
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension {
        void RestoreTransactions(Action<bool> callback);
    }

    public class ProductDefinition {
        public string id;
    }

    public class Product {
        public ProductDefinition definition;
    }

    public class PurchaseEventArgs {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder {
        internal readonly List<string> productIds = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type) {
            productIds.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing {
        /// <summary>Products that count as paid. Only a test's own call adds one.</summary>
        public static readonly HashSet<string> paidByTest = new HashSet<string>();

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
            Store store = new Store { listener = listener, productIds = builder.productIds };
            // OnInitialized runs at once, inside Initialize. Unity IAP instead answers later, once
            // the store replies, or calls OnInitializeFailed.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions {
            internal IStoreListener listener;
            internal List<string> productIds;

            public void InitiatePurchase(string productId) {
                Product product = Named(productId);
                // ProcessPurchase's result is dropped here. Unity IAP keeps a purchase answered
                // Pending open until ConfirmPendingPurchase is called.
                if (productIds.Contains(productId) && paidByTest.Contains(productId)) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

            public void RestoreTransactions(Action<bool> callback) {
                foreach (string productId in productIds.FindAll(paidByTest.Contains))
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = Named(productId) });
                callback(true);
            }

            static Product Named(string productId) => new Product { definition = new ProductDefinition { id = productId } };
        }
    }
}
