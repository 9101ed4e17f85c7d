using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The game's store helper over Unity IAP. Products are registered under their Google Play id,
/// which is the id every purchase and price call uses, with the App Store id mapped to it. The
/// listener hears a purchase start, its success (ProcessPurchase) or its failure.
/// </summary>
public class CALVILIO_IAPManagerAssist : IStoreListener
{
    private IStoreController pStoreController;
    private IExtensionProvider pStoreExtensionProvider;
    private ConfigurationBuilder pBuilder;
    private CALVILIO_PurchaseFlowListner pPurchaseListner;
    private bool bPurchaseInProgress;

    public CALVILIO_IAPManagerAssist(string googlePlayPublicKey)
    {
        pBuilder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        pBuilder.Configure<IGooglePlayConfiguration>().SetPublicKey(googlePlayPublicKey);
    }

    /// <summary>
    /// productType: 0 consumable, 1 non-consumable, 2 subscription.
    /// </summary>
    public void AddProduct(string googlePlayId, string appStoreId, int productType)
    {
        ProductType type = productType == 1 ? ProductType.NonConsumable : (productType == 2 ? ProductType.Subscription : ProductType.Consumable);
        pBuilder.AddProduct(googlePlayId, type, new IDs { { googlePlayId, GooglePlay.Name }, { appStoreId, AppleAppStore.Name } });
    }

    public void InitializeBuilder()
    {
        UnityPurchasing.Initialize(this, pBuilder);
    }

    public void setPurchaseListner(CALVILIO_PurchaseFlowListner listner)
    {
        pPurchaseListner = listner;
    }

    public bool isInitialisedSuccess()
    {
        return pStoreController != null && pStoreExtensionProvider != null;
    }

    public bool isAnyPurchaseInProgress()
    {
        return bPurchaseInProgress;
    }

    public void startPurchase(string productId)
    {
        Product product = pStoreController.products.WithID(productId);
        if (product == null || !product.availableToPurchase)
        {
            pPurchaseListner.PurchaseFailed(productId, PurchaseFailureReason.ProductUnavailable.ToString());
            return;
        }
        bPurchaseInProgress = true;
        pPurchaseListner.PurchaseStarted(productId);
        pStoreController.InitiatePurchase(product);
    }

    /// <summary>
    /// The shop writes this straight into the price label: "" before the store is up or for an
    /// unknown id.
    /// </summary>
    public string GetPriceforEachProduct(string productId)
    {
        if (!isInitialisedSuccess())
            return string.Empty;
        Product product = pStoreController.products.WithID(productId);
        return product != null ? product.metadata.localizedPriceString : string.Empty;
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        pStoreController = controller;
        pStoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("IAP initialisation failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        bPurchaseInProgress = false;
        pPurchaseListner.PurchaseSuccess(e.purchasedProduct.definition.id);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        bPurchaseInProgress = false;
        pPurchaseListner.PurchaseFailed(product.definition.id, failureReason.ToString());
    }
}
