using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using Xunit;

// An in-app purchase from a store row, through CALVILIO_Hero.StartPurchase and the store helper.
public class StoreTests
{
	[Fact]
	public void StoreRowGrantsItsCoinsOnlyForAPaidPurchaseAndOnce()
	{
		GameWorld.Start();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		CALVILIO_GameView.MenuScreenCanvas.GetComponent<MenuScreenManager>().HS_ShopBtn();
		ShopScreenManager shop = CALVILIO_GameView.ShopScreenCanvas.GetComponent<ShopScreenManager>();
		EventSystem.current.currentSelectedGameObject = new GameObject("PriceButton");
		EventSystem.current.currentSelectedGameObject.transform.SetParent(new GameObject("0").transform); // the 6000 coins row
		int coins = CALVILIO_Constants.nTotNoOfCoins;

		shop.ShopBtnClick(); // the store answers not paid
		Engine.Run(90);
		Assert.Equal(coins, CALVILIO_Constants.nTotNoOfCoins);
		Assert.False(CALVILIO_GameView.pHero.pCALVILIO_IAPManagerAssist.isAnyPurchaseInProgress());

		UnityPurchasing.MarkNextPurchasePaid(CALVILIO_GameView.pHero.pPurchaseItemsData_Store[0].ProductID_GooglePlayStore);
		shop.ShopBtnClick();
		Engine.Run(90); // the store counts the coins up, then adds them
		shop.ShopBtnClick(); // not paid again
		Engine.Run(90);
		Assert.Equal(coins + 6000, CALVILIO_Constants.nTotNoOfCoins);
		Assert.Equal(coins + 6000, CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_TotCoins, 0));
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}
}
