using UnityEngine;
using Xunit;

// The lucky wheel spun by a swipe, frame by frame.
public class LuckyWheelTests
{
	[Fact]
	public void SpinGrantsTheSectorItStopsOnAndTakesTheSpinThenNoneLeftShowsTheAlert()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		CALVILIO_GameView.HomeScreenCanvas.GetComponent<HomeScreenManager>().HS_LuckyWheel();
		Engine.Run(2);
		CALVILIO_LuckyWheel wheel = CALVILIO_GameView.pLuckyWheel;
		int spins = hero.nLuckyWheel_SpinCount, coins = CALVILIO_Constants.nTotNoOfCoins, keys = CALVILIO_Constants.nTotKeysCount, lives = hero.pCalviLio_LifeCalc.getCurrentLifeCount();
		Assert.True(spins > 0);

		// A fast forward swipe inside the wheel area, then the wheel coasts to a stop.
		wheel.handleTouch(600, 900, TouchPhase.Began);
		Engine.Step();
		wheel.handleTouch(560, 950, TouchPhase.Moved);
		Engine.Step();
		wheel.handleTouch(560, 950, TouchPhase.Ended);
		Assert.Equal(spins - 1, hero.nLuckyWheel_SpinCount);
		for (int frame = 0; frame < 3000 && wheel.nWheelRotationState != 0; frame++)
			Engine.Step();
		Assert.Equal(0, wheel.nWheelRotationState);

		// The offer under the arrow ("500 Coins", "1 Keys", "3 Lives") is what was added.
		int amount = int.Parse(wheel.LuckyOfffer.Split(' ')[0]);
		string unit = wheel.LuckyOfffer.Substring(wheel.LuckyOfffer.IndexOf(' ') + 1);
		int coinsGot = CALVILIO_Constants.nTotNoOfCoins - coins, keysGot = CALVILIO_Constants.nTotKeysCount - keys, livesGot = hero.pCalviLio_LifeCalc.getCurrentLifeCount() - lives;
		Assert.Equal(amount, unit == CALVILIO_Constants.Coins ? coinsGot : unit == CALVILIO_Constants.Keys ? keysGot : livesGot);
		Assert.Equal(amount, coinsGot + keysGot + livesGot);

		while (hero.nLuckyWheel_SpinCount > 0) hero.decrease_LuckyWheel_SpinCount(1);
		wheel.handleTouch(600, 900, TouchPhase.Began);
		Assert.True(CALVILIO_LuckyWheel.NotEnoughAlert.activeSelf);
		Assert.Equal(0, wheel.nWheelRotationState);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}
}
