/*
 * Data holders for store entries. One constructor fills a purchasable product's per-store IDs,
 * price and type codes. The other fills an upgrade entry's title, images, current state and list
 * of steps, where each step has a description and an amount.
 */
using System.Collections.Generic;

public class CALVILIO_PurchaseItemsData
{
    public string ProductID_GooglePlayStore;
    public string ProductID_IOSAppStore;
    public string ProductTitle;
    public string ProductDescription;
    public string DefaultPrice;
    public string ImageName;
    public string priceNotationImg;
    public int ProductType;
    public int PurchaseType;
    public List<CALVILIO_UpgradeData> pCALVILIO_UpgradeData;
    public int nCurUpgradeState;

    /// <summary>
    /// This constructor leaves priceNotationImg and pCALVILIO_UpgradeData null and nCurUpgradeState
    /// at 0.
    /// </summary>
    public CALVILIO_PurchaseItemsData(string pID_Android, string pID_Ios, string pTitle, string pDescrip, string pPrice, string sImgName, int prdType, int purType)
    {
        ProductID_GooglePlayStore = pID_Android;
        ProductID_IOSAppStore = pID_Ios;
        ProductTitle = pTitle;
        ProductDescription = pDescrip;
        DefaultPrice = pPrice;
        ImageName = sImgName;
        ProductType = prdType;
        PurchaseType = purType;
    }

    /// <summary>
    /// This constructor leaves the product IDs, description and price null, and ProductType and
    /// PurchaseType at 0.
    /// </summary>
    public CALVILIO_PurchaseItemsData(string pTitle, string sImgName, string priceImg, int state, List<CALVILIO_UpgradeData> upgradeData)
    {
        ProductTitle = pTitle;
        ImageName = sImgName;
        priceNotationImg = priceImg;
        nCurUpgradeState = state;
        pCALVILIO_UpgradeData = upgradeData;
    }
}

public class CALVILIO_UpgradeData
{
    public string Description;
    public string Amount;

    public CALVILIO_UpgradeData(string desc, string amout)
    {
        Description = desc;
        Amount = amout;
    }
}
