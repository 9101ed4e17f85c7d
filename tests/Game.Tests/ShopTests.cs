/*
 * Opens the shop from the home screen and buys boost upgrades by selecting a row's price button
 * and calling ShopBtnClick. It checks level, multiplier, coins and saved preferences after an
 * affordable and then an unaffordable purchase, and a restart shows that each row keeps its own
 * saved level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// A boost upgrade bought with coins in the shop.
public class ShopTests
{
	[Fact]
	public void UpgradeRowRaisesTheUpgradeAndTakesItsPriceOnlyWithEnoughCoins()
	{
		GameWorld.Start();
		CALVILIO_GameView.HomeScreenCanvas.GetComponent<HomeScreenManager>().HS_ShopBtn();
		Engine.Run(3);
		ShopScreenManager shop = CALVILIO_GameView.ShopScreenCanvas.GetComponent<ShopScreenManager>();
		shop.BoostbtnEvent();
		// Row 1 is the ball upgrade, paid in coins: 50000, then 150000.
		EventSystem.current.currentSelectedGameObject = shop.transform.Find("BoostTab_Content/Scroll View/Viewport/Content/1/PriceButton").gameObject;
		CALVILIO_Constants.nTotNoOfCoins = 60000;

		// 60000 coins cover the 50000 price, leaving 10000, and level 1 sets the ball multiplier
		// to 1.2.
		shop.ShopBtnClick();
		Assert.Equal(1, CALVILIO_Constants.nUpgrade_CurState[1]);
		Assert.Equal(1, CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[1], 0));
		Assert.Equal(1.2f, CALVILIO_Constants.Multiplier_Ball);
		Assert.Equal(10000, CALVILIO_Constants.nTotNoOfCoins);
		Assert.Equal(10000, CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_TotCoins, 0));

		// The next level costs 150000, more than the 10000 left, so nothing changes and the
		// not-enough alert shows.
		shop.ShopBtnClick();
		Assert.Equal(1, CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[1].nCurUpgradeState);
		Assert.Equal(10000, CALVILIO_Constants.nTotNoOfCoins);
		Assert.True(shop.transform.Find("NotEnoughAlert").gameObject.activeSelf);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));

		// Row 8, the shield, paid in keys: after a restart the bottle (row 0) keeps its own level.
		EventSystem.current.currentSelectedGameObject = shop.transform.Find("BoostTab_Content/Scroll View/Viewport/Content/8/PriceButton").gameObject;
		CALVILIO_Constants.nTotKeysCount = 10;
		shop.ShopBtnClick();
		// Starting again from the saved data reloads the levels, so row 8's purchase must not land
		// in row 0.
		GameWorld.Start(dataPath: Application.persistentDataPath);
		Assert.Equal(new[] { 0, 1 }, new[] { CALVILIO_Constants.nUpgrade_CurState[0], CALVILIO_Constants.nUpgrade_CurState[8] });
	}
}
