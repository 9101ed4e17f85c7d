/// <summary>
/// Holds a fixed list of SKUs that count as purchased.
/// </summary>
public class GoogleMobileAdsDemoHandler 
{
    /// <summary>
    /// Valid SKUs are stored in this list. Purchase of SKUs in this list will succeed. All other SKUs
    /// will fail.
    /// </summary>
    private readonly string[] validSkus = { "android.test.purchased" };

 

    /// <summary>
    /// Determine whether a purchase is successful by inspecting whether a sku is in the
    /// validSkus list, only true skus will return purchased.
    /// </summary>
    /// <param name="sku">The SKU that was purchased, Google's documentation refers to this as
    /// productId.</param>
    public bool IsValidPurchase(string sku) {
        // This is a linear scan with ordinal string equality. A null sku matches nothing and
        // returns false.
        foreach (string validSku in validSkus) {
            if (sku == validSku) {
                return true;
            }
        }
        return false;
    }

    public string AndroidPublicKey {
        get 
        {
            // Returns null, so there is no key to check a purchase signature against.
            return null;
        }
    }
}
