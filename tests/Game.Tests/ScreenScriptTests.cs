/*
 * Two checks run through the game's own code. The toast is timed frame by frame against the
 * engine's fixed step. The leaderboard class is built while Play Games refuses sign-in, and then a
 * recording platform that passes calls through stands in to show that a signed-out board forwards
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

// The toast, and Play Games sign-in refused, through the game's own code.
public class ScreenScriptTests
{
	[Fact]
	public void ToastKeepsFullColourForTwoSecondsThenFadesAndHidesAfterThree()
	{
		GameWorld.Empty();
		// The prefab carries ToastScript; the canvas is made as CALVILIO_GameView makes it.
		Resources.Load<GameObject>("CanvasPrefabs/ToastCanvas").AddComponent<ToastScript>();
		GameObject toast = CALVILIO_GameView.ToastCanvas = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("CanvasPrefabs/ToastCanvas"));
		toast.SetActive(true);
		toast.SetActive(false);
		CALVILIO_GameView.Tst_Text = toast.transform.Find("ToastBg").transform.Find("Tst_Txt").GetComponent<Text>();
		Image bg = toast.transform.Find("ToastBg").GetComponent<Image>();

		CALVILIO_GameView.Start_Toast("Level saved");
		Assert.Equal("Level saved", CALVILIO_GameView.Tst_Text.text);
		// Run(31) is said to reach 2.5 s after 150 frames, which puts a frame at 1/60 s; 119
		// frames is just under the 2 s of full colour.
		for (int frame = 0; frame < 119; frame++)
		{
			Engine.Step();
			Assert.Equal(1f, bg.color.a);
			Assert.Equal(1f, CALVILIO_GameView.Tst_Text.color.a);
		}
		Engine.Run(31); // 2.5 s
		Assert.InRange(bg.color.a, 0.23f, 0.27f);
		// Still shown at 2.92 s and hidden at 3.08 s: the toast is hidden within that window, at
		// about 3 s.
		Engine.Run(25); // 2.92 s
		Assert.True(toast.activeSelf);
		Engine.Run(10); // 3.08 s
		Assert.False(toast.activeSelf);
	}

	// Play Games as activated by the game, recording what is reported to it.
	class RecordingPlatform : ISocialPlatform
	{
		/// <summary>
		/// This captures whatever Social.Active is when the recorder is built, which is the game's
		/// PlayGamesPlatform, so each report is both recorded and forwarded.
		/// </summary>
		readonly ISocialPlatform playGames = Social.Active;
		public readonly List<string> reports = new List<string>();
		public ILocalUser localUser { get { return playGames.localUser; } }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { reports.Add(achievementID); playGames.ReportProgress(achievementID, progress, callback); }
		public void ReportScore(long score, string board, Action<bool> callback) { reports.Add(board); playGames.ReportScore(score, board, callback); }
		public void ShowAchievementsUI() { }
		public void ShowLeaderboardUI() { }
	}

	[Fact]
	public void PlayGamesSignInIsRefusedAndNothingIsReportedSignedOut()
	{
		GameWorld.Empty();
		CALVILIO_LeaderboardAchievements board = new CALVILIO_LeaderboardAchievements();
		// Building the board leaves Play Games active and has already answered its authentication,
		// as refused, without saving the sign-in flag.
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		Assert.True(board.isGameCenterProcessed); // Authenticate answered
		Assert.False(board.isLogInSucess());
		Assert.Equal(0, CALVILIO_Preference.getInstance()._Get<int>("kleaderboardachivementsignin", 0));

		RecordingPlatform recorder = new RecordingPlatform();
		// The recorder is swapped in after construction, so any report the board makes lands in
		// reports.
		Social.Active = recorder;
		board.OnCompleteAchievements("achievement_first_catch", 100.0);
		board.OnAddScoreToLeaderBorad("leaderboard_best", 5000);
		// Restores Play Games as the active platform before the assertion, so a failure still
		// leaves later tests with it.
		PlayGamesPlatform.Activate();
		Assert.Empty(recorder.reports);
	}
}
