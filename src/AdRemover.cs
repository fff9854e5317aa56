/*
 * Registers one non-consumable product with Unity IAP on Start and keeps the controller and
 * extensions that OnInitialized returns. removeAds and RestorePurchases both go through these.
 * ProcessPurchase, reached by a purchase or a restore, saves the flag and refreshes
 * GameController's button. Failures and empty restores reach the player as a toast. The first
 * instance becomes the static instance, and later copies destroy their GameObject.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the removal of ads through Unity IAP; a completed purchase stores ADSREMOVED = 1.
/// </summary>
public class AdRemover : MonoBehaviour, IStoreListener {

    public static AdRemover instance = null;

    public string removeAdsProductId = "remove_ads";

    IStoreController storeController;
    IExtensionProvider storeExtensions;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(removeAdsProductId, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void removeAds() {
        // Needs OnInitialized to have run first: storeController is null until then.
        storeController.InitiatePurchase(removeAdsProductId);
    }

    public void RestorePurchases() {
        storeExtensions.GetExtension<IAppleExtensions>().RestoreTransactions((bool result) =>
        {
            // The restore's result is not read. The saved flag, set by any ProcessPurchase the
            // restore brought, decides whether the toast shows.
            if (!GameController.adsBought())
            {
                GameController.instance.showToast("No purchase to restore");
            }
        });
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        storeController = controller;
        storeExtensions = extensions;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
        // Any other product id changes nothing but is still answered Complete.
        if (e.purchasedProduct.definition.id == removeAdsProductId)
        {
            PlayerPrefs.SetInt("ADSREMOVED", 1);
            GameController.instance.setRemoveAdsButtonImage();
        }
        // Complete tells the store the purchase is recorded, so it is not handed back again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
        GameController.instance.showToast("Purchase failed: " + reason);
    }
}
