/*
 * The game's social code runs against platforms of the test's own. The chase-score achievement
 * uses a fake signed-in platform to check its score threshold, its saved flag and the once-only
 * report. Facebook login and rewarded video are driven from their buttons with the network
 * reported reachable, and each is expected to end in its failure toast. The rate-it star count is
 * taken from the name of the selected UI object, and it chooses between the store link and the
 * feedback mail.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;
using Xunit;

// Achievements, Facebook login, rate-it and rewarded video, through the game's own code.
public class SocialTests
{
	// A signed-in platform of the test's own, recording what the game reports.
	class SignedInPlatform : ISocialPlatform, ILocalUser
	{
		/// <summary>
		/// Acts as both the platform and its local user, always authenticated; progress reports
		/// record the id and answer success at once, within the call.
		/// </summary>
		public readonly List<string> reports = new List<string>();
		public bool authenticated { get { return true; } }
		public void Authenticate(Action<bool> callback) { callback(true); }
		public ILocalUser localUser { get { return this; } }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { reports.Add(achievementID); callback(true); }
		public void ReportScore(long score, string board, Action<bool> callback) { callback(true); }
		public void ShowAchievementsUI() { }
		public void ShowLeaderboardUI() { }
	}

	[Fact]
	public void ChaseScoreAchievementIsMarkedSavedAndReportedOnceOnlyWhenSignedIn()
	{
		GameWorld.Start();
		const string id = "YOUR_ACHIEVEMENT_ID_CHASE_100K";
		// While signed out, the saved flag stays 0, so the completion is neither recorded nor
		// reported.
		CALVILIO_Achivements.completeAchivements(2, 150000); // Play Games signed out
		Assert.Equal(0, CALVILIO_Preference.getInstance()._Get<int>(id, 0));

		SignedInPlatform signedIn = new SignedInPlatform();
		Social.Active = signedIn;
		try
		{
			// 99999 is below the threshold and reports nothing; 150000 reports once, and the saved
			// flag of 1 stops the repeat call from reporting again.
			CALVILIO_Achivements.completeAchivements(2, 99999);
			Assert.Empty(signedIn.reports);
			CALVILIO_Achivements.completeAchivements(2, 150000);
			CALVILIO_Achivements.completeAchivements(2, 150000);
			Assert.Equal(new[] { id }, signedIn.reports);
			Assert.Equal(1, CALVILIO_Preference.getInstance()._Get<int>(id, 0));
			// The achievement alert's description is filled in on completion.
			Assert.Equal("Score 100K in a chase", CALVILIO_GameView.A_DescriptionTxt.text);
		}
		finally
		{
			// Restores Play Games as the active platform even if an assertion fails.
			PlayGamesPlatform.Activate();
		}
	}

	[Fact]
	public void FacebookLoginEndsInTheConnectionFailedToast()
	{
		GameWorld.Start();
		// With the network reported reachable, the failure toast comes from the login itself.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		CALVILIO_GameView.HomeScreenCanvas.GetComponent<HomeScreenManager>().HS_FaceBookBtn();
		Engine.Run(2);
		Assert.False(CALVILIO_GameView.pFacebook.isFBLoginSucess());
		Assert.True(CALVILIO_GameView.ToastCanvas.activeSelf);
		Assert.Equal("Connection failed", CALVILIO_GameView.Tst_Text.text);
	}

	[Fact]
	public void RateItOpensTheStoreForFiveStarsAndMailForOne()
	{
		GameWorld.Start();
		CALVILIO_GameView.pRateit.ForceShowRateitAlert();
		// GiveStar reads the rating from the name of the EventSystem's selected object, here "5".
		EventSystem.current.currentSelectedGameObject = new GameObject("5");
		CALVILIO_GameView.RateItAlertCanvas.GetComponent<RateItAlert>().GiveStar();
		Assert.StartsWith("market://details?id=", Application.lastOpenedURL);
		Engine.Run(70);
		Assert.False(CALVILIO_GameView.RateItAlertCanvas.activeSelf);

		// A fresh start, so lastOpenedURL is back to null before the one-star path.
		GameWorld.Start();
		CALVILIO_GameView.pRateit.ForceShowRateitAlert();
		RateItAlert alert = CALVILIO_GameView.RateItAlertCanvas.GetComponent<RateItAlert>();
		EventSystem.current.currentSelectedGameObject = new GameObject("1");
		alert.GiveStar();
		// 130 frames at 1/60 s is about 2.2 s, past the form's 2 s delay.
		Engine.Run(130); // the feedback form after 2 s
		Assert.True(CALVILIO_GameView.RateItAlertCanvas.transform.Find("FeedBackView").gameObject.activeSelf);
		Assert.Null(Application.lastOpenedURL);
		alert.SendBtn();
		Assert.StartsWith("mailto:", Application.lastOpenedURL);
		// The mail link carries the rating, with the space encoded as %20.
		Assert.Contains("1%20Stars", Application.lastOpenedURL);
	}

	[Fact]
	public void RewardedVideoThatNeverFillsGivesTheNoVideoToastAndNoReward()
	{
		GameWorld.Start();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		int coins = CALVILIO_Constants.nTotNoOfCoins;
		// The video is requested from the mission-end screen; after 60 frames none has loaded, so
		// the toast shows and the coin total is unchanged.
		CALVILIO_GameView.MissionEndCanvas.GetComponent<MissionEndManager>().HS_WatchVideo();
		Engine.Run(60);
		Assert.False(CALVILIO_GameView.pAds.isRewardBasedVideoAvailable());
		Assert.True(CALVILIO_GameView.ToastCanvas.activeSelf);
		Assert.Equal("No video available", CALVILIO_GameView.Tst_Text.text);
		Assert.Equal(coins, CALVILIO_Constants.nTotNoOfCoins);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}
}
