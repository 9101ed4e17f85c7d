/*
 * Drives the menu through its button handlers on a world from GameWorld.Start, with Engine.Run
 * between presses so each carousel move settles before centre_character is read. The buying test
 * checks the price in three places: the static coin count, the saved coins, and the '~'-separated
 * purchase string.
 */
using UnityEngine;
using Xunit;

// The menu's character carousel and buying a character.
public class HomeMenuTests
{
	[Fact]
	public void CarouselMovesLeftAndRightAndBuyingUnlocksTheCharacterForItsPrice()
	{
		GameWorld.Start();
		CALVILIO_GameView.HomeScreenCanvas.GetComponent<HomeScreenManager>().HS_MenuBtn();
		Engine.Run(3);
		MenuScreenManager menu = CALVILIO_GameView.MenuScreenCanvas.GetComponent<MenuScreenManager>();
		Assert.Equal(0, CALVILIO_GameView.centre_character);

		menu.HS_CharRightBtn();
		Engine.Run(30);
		Assert.Equal(1, CALVILIO_GameView.centre_character);
		menu.HS_CharLeftBtn();
		Engine.Run(30);
		Assert.Equal(0, CALVILIO_GameView.centre_character);
		menu.HS_CharRightBtn();
		Engine.Run(30);

		// Slot 1 goes through charDisplayMapping both for the price and for the purchase string's
		// field, so the checks agree whichever character the carousel puts in that slot.
		int price = CALVILIO_GameView.Character_Buy_Coins[CALVILIO_GameView.charDisplayMapping(1)];
		Assert.Equal(0, CALVILIO_GameView.ready_character_idx[1]);
		// Exactly 100 more than the price, so the buy succeeds and 100 must remain: a price of
		// 2000 gives 2100, then 100.
		CALVILIO_Constants.nTotNoOfCoins = price + 100;
		menu.HS_BuyCharacter();
		Assert.Equal(1, CALVILIO_GameView.ready_character_idx[1]);
		Assert.Equal(100, CALVILIO_Constants.nTotNoOfCoins);
		Assert.Equal(100, CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_TotCoins, 0));
		Assert.Equal("1", CALVILIO_Preference.getInstance()._Get<string>(CALVILIO_Constants.playerPref_hero_purchase, "").Split('~')[CALVILIO_GameView.charDisplayMapping(1)]);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void AboutOpensItsPanel()
	{
		GameWorld.Start();
		CALVILIO_GameView.HomeScreenCanvas.GetComponent<HomeScreenManager>().HS_MenuBtn();
		Engine.Run(3);
		CALVILIO_GameView.MenuScreenCanvas.GetComponent<MenuScreenManager>().HS_About();
		Assert.True(CALVILIO_GameView.MenuScreenCanvas.transform.Find("AboutTab").gameObject.activeSelf);
	}
}
