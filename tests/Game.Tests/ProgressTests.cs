using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// Daily challenges, lives, going to the background, and progress saved by the game and read back on
// a new start.
public class ProgressTests
{
	static string NewFolder()
	{
		return Path.Combine(Path.GetTempPath(), "progress-" + Guid.NewGuid().ToString("N"));
	}

	[Fact]
	public void DailyChallengeIsSavedAndReadBackOnANewStart()
	{
		string dir = NewFolder();
		GameWorld.Start(10, dir);
		CALVILIO_GameView.pMapObj.levUnlockPoints(11); // daily challenges open above level 10
		CALVILIO_GameView.HomeScreenCanvas.GetComponent<HomeScreenManager>().HS_dailyCHallenge();
		CALVILIO_Hero hero = CALVILIO_GameView.pHero;
		Assert.Equal(22, CALVILIO_GameView.nScreenMode);
		CALVILIO_DailyChallengeDatas first = Assert.Single(hero.pCALVILIO_DailyChallenge);
		Assert.Equal(1, first.nDay);
		// The screen's play button: the challenge's run starts, and is won.
		CALVILIO_GameView.dailyChallenge_ButtonEvents(0);
		Assert.True(CALVILIO_GameView.bDailyChallenge);
		Engine.Run(60);
		CALVILIO_GameView.MissionInfoCanvas.GetComponent<MissionInfoScript>().HS_TapToContinue();
		Engine.Run(200);
		Assert.Equal(1, CALVILIO_GameView.nScreenMode);
		Assert.Equal(0, CALVILIO_GameView.nDailyChallengeCurIndex);
		Assert.Equal(hero.pMissionData.nAIplayerIdx, hero.nAIPlayerIndex); // its level's robber, set up as a mission's
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
		hero.setData_MissionCompleted();
		CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd = 1; // what the success clip's end event leaves (blank clips fire none)
		Engine.Run(5);
		Assert.Equal((int)CALVILIO_GameView.ScreenModes.LevelUp_MissionComplete, CALVILIO_GameView.nScreenMode);
		Assert.True(first.bFinished);

		GameWorld.Start(10, dir);
		CALVILIO_GameView.HomeScreenCanvas.GetComponent<HomeScreenManager>().HS_dailyCHallenge();
		CALVILIO_DailyChallengeDatas back = Assert.Single(CALVILIO_GameView.pHero.pCALVILIO_DailyChallenge);
		Assert.Equal((first.nDay, first.sMissionInfo, first.nRewardType, first.nRewardValue), (back.nDay, back.sMissionInfo, back.nRewardType, back.nRewardValue));
		Assert.True(back.bFinished);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	// The time of the last added life, as CALVILIO_LifeCalc keeps it, moved back by some 25-minute intervals.
	static void LastLifeAddedIntervalsAgo(double intervals)
	{
		CALVILIO_Preference.getInstance()._Set<string>(CALVILIO_Constants.playerPref_LifeLastAddedTime, DateTime.UtcNow.AddMinutes(-25 * intervals).ToString("o", CultureInfo.InvariantCulture));
	}

	[Fact]
	public void LivesComeBackOnePerIntervalUpToThreeAndTheLastOneLeadsToNoMoreLives()
	{
		string dir = NewFolder();
		GameWorld.Start(10, dir);
		CALVILIO_Hero hero = CALVILIO_GameView.pHero;
		Assert.Equal(3, hero.pCalviLio_LifeCalc.getCurrentLifeCount());
		// Mission 12, lost after a long enough run, three times.
		hero.nGameMode = 1;
		hero.nMissionID = 12;
		CALVILIO_GameView.bDailyChallenge = false;
		for (int i = 0; i < 3; i++)
		{
			hero.dMissionStrtTime = Time.time - CALVILIO_Constants.LIFE_DECREASE_MIN_TIME;
			hero.canDecrease_Life();
		}
		Assert.Equal(0, hero.pCalviLio_LifeCalc.getCurrentLifeCount());
		CALVILIO_GameView.MissionEndCanvas.GetComponent<MissionEndManager>().MsnRetryBtn();
		Assert.True(CALVILIO_GameView.NoMoreLivesCanvas.activeSelf);

		LastLifeAddedIntervalsAgo(2.5);
		Assert.Equal(2, GameWorld.Start(10, dir).GetComponent<CALVILIO_Hero>().pCalviLio_LifeCalc.getCurrentLifeCount());
		LastLifeAddedIntervalsAgo(10);
		Assert.Equal(3, GameWorld.Start(10, dir).GetComponent<CALVILIO_Hero>().pCalviLio_LifeCalc.getCurrentLifeCount());
	}

	[Fact]
	public void GoingToTheBackgroundMidRunPastMission10TakesALifeAndPausesComingBackClearsTheReminders()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		GameWorld.StartRun(12);
		Assert.Equal(1, CALVILIO_GameView.nScreenMode); // in play
		var reminders = CALVILIO_AndroidLocalNotificationManager.getInstance().scheduled;

		Engine.ApplicationPause(true);
		Assert.Equal(2, hero.pCalviLio_LifeCalc.getCurrentLifeCount());
		Assert.Equal(2, CALVILIO_GameView.nScreenMode); // the pause screen
		Assert.True(CALVILIO_Hero.bPauseButton);
		Assert.NotEmpty(reminders);
		Engine.ApplicationPause(false);
		Assert.Empty(reminders);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void CoinsKeysAndUnlockedLevelAreReadBackOnANewStart()
	{
		string dir = NewFolder();
		GameWorld.Start(10, dir);
		int coins = CALVILIO_Constants.nTotNoOfCoins, keys = CALVILIO_Constants.nTotKeysCount;
		CALVILIO_GameView.Decrease_Coin_SavePref(); // a multiplayer entry fee
		CALVILIO_GameView.UsekeyButEvent(true); // a save-me paid with keys
		CALVILIO_GameView.pMapObj.insertLevelStarData(5, 2); // level 5 cleared with two stars
		int savedCoins = CALVILIO_Constants.nTotNoOfCoins, savedKeys = CALVILIO_Constants.nTotKeysCount;
		Assert.True(savedCoins < coins && savedKeys < keys);

		// A new process starts with the first-run values.
		CALVILIO_Constants.nTotNoOfCoins = coins;
		CALVILIO_Constants.nTotKeysCount = keys;
		GameWorld.Start(10, dir);
		Assert.Equal(savedCoins, CALVILIO_Constants.nTotNoOfCoins);
		Assert.Equal(savedKeys, CALVILIO_Constants.nTotKeysCount);
		Assert.Equal(6, CALVILIO_GameView.pMapObj.getUnlockedLevel());
	}
}
