/*
 * Drives the mission-end, save-me and pause screens through their button handlers on a world from
 * GameWorld.Start. The spending tests set the static coin and key counts directly and check them
 * both in CALVILIO_Constants and in CALVILIO_Preference. Each does a paid case first, then one it
 * cannot afford, which must leave the count and the mission unchanged and show a message. The last
 * two play real missions through GameWorld.StartRun and wait out the count-downs with Engine.Run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Skipping or retrying a level at the mission end, paying keys to be saved, and resuming a paused run.
public class MissionEndAndSaveMeTests
{
	[Fact]
	public void SkipTakes1000CoinsAndOpensTheNextLevelOrShowsNotEnoughCoins()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		// A successful skip moves on to the next mission, so this 2 is expected to become 3.
		hero.nMissionID = 2; // the level just ended
		CALVILIO_GameView.MissionEndCanvas.SetActive(true);
		MissionEndManager missionEnd = CALVILIO_GameView.MissionEndCanvas.GetComponent<MissionEndManager>();

		// 1500 minus the skip's 1000 leaves 500. The second try uses 999, one coin short of the
		// price.
		CALVILIO_Constants.nTotNoOfCoins = 1500;
		missionEnd.MsnSkipBtn();
		Engine.Run(3);
		Assert.Equal(500, CALVILIO_Constants.nTotNoOfCoins);
		Assert.Equal(500, CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_TotCoins, 0));
		Assert.Equal(3, hero.nMissionID);
		Assert.Equal(7, CALVILIO_GameView.nScreenMode);
		Assert.False(CALVILIO_GameView.MissionEndCanvas.activeSelf);

		// The canvas is reopened because the successful skip hid it. The refusal is then read from
		// the toast, not from this canvas.
		CALVILIO_GameView.MissionEndCanvas.SetActive(true);
		CALVILIO_Constants.nTotNoOfCoins = 999;
		missionEnd.MsnSkipBtn();
		Assert.Equal(999, CALVILIO_Constants.nTotNoOfCoins);
		Assert.Equal(3, hero.nMissionID);
		Assert.True(CALVILIO_GameView.ToastCanvas.activeSelf);
		Assert.Equal(CALVILIO_Constants.NotEnoughCoins, CALVILIO_GameView.Tst_Text.text);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void UseKeyPaysTheRevivePriceAndResumesOrShowsNotEnoughKeys()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		CALVILIO_GameView.mission_ButtonEvents(3);
		Engine.Run(60);
		CALVILIO_GameView.setScreenMode(8); // the save-me offer after a crash
		SaveMeScript saveMe = CALVILIO_GameView.SaveMeAlertCanvas.GetComponent<SaveMeScript>();
		// With 3 keys and a price of 1, the paid save leaves 2 and doubles the price to 2. So the
		// second try, with 1 key, must be refused.
		CALVILIO_Constants.nTotKeysCount = 3;
		CALVILIO_Constants.nNoOfKeysToRevive = 1;

		saveMe.UseKey();
		Assert.Equal(2, CALVILIO_Constants.nTotKeysCount);
		Assert.Equal(2, CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_TotKeyCount, 0));
		Assert.Equal(2, CALVILIO_Constants.nNoOfKeysToRevive); // the next save costs twice as many
		Assert.False(CALVILIO_GameView.SaveMeAlertCanvas.activeSelf);
		Engine.Run(200); // the 3 s count down
		Assert.False(hero.bUseKey);
		Assert.Equal(21, CALVILIO_GameView.nScreenMode); // the run's HUD

		CALVILIO_GameView.setScreenMode(8);
		// One key against the doubled price of 2: nothing is taken, and the not-enough-keys panel
		// inside the save-me canvas shows its title.
		CALVILIO_Constants.nTotKeysCount = 1;
		saveMe.UseKey();
		Assert.Equal(1, CALVILIO_Constants.nTotKeysCount);
		Assert.Equal(16, CALVILIO_GameView.nScreenMode);
		Transform notEnoughKeys = CALVILIO_GameView.SaveMeAlertCanvas.transform.Find("ParentObj/NotEnoughKeys");
		Assert.True(notEnoughKeys.gameObject.activeSelf);
		Assert.Equal(CALVILIO_Constants.NotEnoughKeys, notEnoughKeys.Find("NotEnoughKeysTitle").GetComponent<Text>().text);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void RetryingAMissionWithARivalStartsItAgainWithItsRival()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		GameWorld.StartRun(5); // a challenge against the robber
		// Recorded from the first run so the retry can be checked to give back this same index,
		// which must not be -1.
		int rival = hero.nAIPlayerIndex;
		Assert.NotEqual(-1, rival);
		CALVILIO_GameView.MissionEndCanvas.SetActive(true);
		// The retry passes through the mission info screen again, so its tap is needed before the
		// run restarts.
		CALVILIO_GameView.MissionEndCanvas.GetComponent<MissionEndManager>().MsnRetryBtn();
		Engine.Run(60);
		CALVILIO_GameView.MissionInfoCanvas.GetComponent<MissionInfoScript>().HS_TapToContinue();
		Engine.Run(200);
		Assert.Equal(1, CALVILIO_GameView.nScreenMode);
		Assert.Equal(rival, hero.nAIPlayerIndex);
		Assert.True(hero.isAIplayerAvailable && CALVILIO_AIPlayer.AI_Player != null);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void APausedRunGoesOnAfterTheResumeCountDown()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		GameWorld.StartRun(12);
		CALVILIO_GameView.pauseButtonEvents();
		Assert.Equal(2, CALVILIO_GameView.nScreenMode);
		// The distance is taken at the pause, and 60 frames later it must not have changed, which
		// shows the run is frozen and not only hidden.
		float distance = hero.PlayerObj.fTotDistTraveled;
		Engine.Run(60);
		Assert.Equal(distance, hero.PlayerObj.fTotDistTraveled);

		CALVILIO_GameView.PauseAlertCanvas.GetComponent<PauseAlertScript>().ResumeBtn();
		Assert.False(CALVILIO_GameView.PauseAlertCanvas.activeSelf);
		Engine.Run(200); // the 3 s count down
		Assert.False(CALVILIO_Hero.bPauseButton);
		Assert.Equal(1, CALVILIO_GameView.nScreenMode);
		// Thirty frames after the count-down the distance must have grown, so the run really moves
		// again.
		Engine.Run(30);
		Assert.True(hero.PlayerObj.fTotDistTraveled > distance);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}
}
