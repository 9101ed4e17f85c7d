
/// <summary>
/// What the store helper (CALVILIO_IAPManagerAssist) tells the game about a purchase; the hero
/// implements it. productID is the cross-store id the purchase was started with.
/// </summary>
public interface CALVILIO_PurchaseFlowListner
{
    void PurchaseStarted(string productID);
    void PurchaseSuccess(string productID);
    void PurchaseFailed(string productID, string purchaseFailureReason);
}
