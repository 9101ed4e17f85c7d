using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Run input, turns at a junction, pickups, the next thief after a catch, a run's end
// out of energy, the robber and the bring-back item of missions, the last tutorial's start, the kick tutorial, what the
// hero passes and what it costs a multiple collection, a pattern's item slot and the hero's collision check, through
// the hero's own touch handler and object lists.
public class RunTests
{
	static Touch At(TouchPhase phase, float x, float y)
	{
		return new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(1f, 0f), deltaTime = 0.1f, tapCount = 1 };
	}

	// One touch a frame, as the screen reports them; then none.
	static void Touches(params Touch[] frames)
	{
		foreach (Touch touch in frames)
		{
			Input.touches = new[] { touch };
			Engine.Step();
		}
		Input.touches = new Touch[0];
	}

	// The chase, from the home screen's button.
	static CALVILIO_Hero StartChase()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		hero.nTutorial = 1; // the chase is open
		CALVILIO_GameView.HomeScreenCanvas.GetComponent<HomeScreenManager>().HS_ChaseBtn();
		return hero;
	}

	[Fact]
	public void SwipesBecomeLaneJumpAndSlideCodes()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		CALVILIO_Hero.userInputQueue.Clear();
		// left, right, up, down from the middle of the screen; the run loop calls TchObj.TouchProcessingArea each frame.
		var swipes = new (float dx, float dy, int code)[] { (-300f, 0f, 1), (300f, 0f, 2), (0f, 300f, 3), (0f, -300f, 4) };
		foreach (var (dx, dy, code) in swipes)
		{
			Input.touches = new[] { At(TouchPhase.Began, 540f, 960f) };
			hero.TchObj.TouchProcessingArea();
			Input.touches = new[] { At(TouchPhase.Moved, 540f + dx, 960f + dy) };
			hero.TchObj.TouchProcessingArea();
			Assert.Equal(new[] { code }, CALVILIO_Hero.userInputQueue.ToArray());
			CALVILIO_Hero.userInputQueue.Dequeue();
		}
	}

	[Fact]
	public void ChaseStartsWithTheRobberAndASwipeShiftsTheHerosLane()
	{
		CALVILIO_Hero hero = StartChase();
		Engine.Run(600); // the robbery scene, then the run
		Assert.Equal(0, hero.nAIPlayerIndex);
		Assert.True(CALVILIO_Hero.bRobbingSceneFinished);
		Assert.Equal(1, CALVILIO_GameView.nScreenMode);
		float lane = hero.offset_Laneoffset;
		Touches(At(TouchPhase.Began, 540f, 960f), At(TouchPhase.Moved, 240f, 960f));
		Assert.Equal(1, CALVILIO_Hero.nUserInput);
		Engine.Run(30);
		Assert.True(hero.offset_Laneoffset < lane);

		// A coin reaching the hero's body, delivered as Unity's physics delivers a trigger.
		GameObject coin = new GameObject("Coin");
		coin.tag = CALVILIO_Constants.Tag_Coin;
		coin.transform.position = new Vector3(5f, 0f, 5f);
		int coins = CALVILIO_Constants.nNoOfCollectedCoins;
		var body = hero.player.transform.Find("Body").GetComponent<CALVILIO_EnergyItemCollision>();
		typeof(CALVILIO_EnergyItemCollision).GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(body, new object[] { coin.AddComponent<BoxCollider>() });
		Assert.Equal(coins + 1, CALVILIO_Constants.nNoOfCollectedCoins);
		Assert.False(coin.activeSelf);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void ASideSwipeJustAfterAPathEndIsReadAgainstThatJointsPathsAndTheHeroKeepsToTheRobbersPath()
	{
		CALVILIO_Hero hero = StartChase();
		CALVILIO_PathInfo paths = hero.PlayerObj;
		// The chase runs path 25 to its end, at the joint of 25, 26 and 27 (GameWorld), behind the robber, who takes 26.
		for (int i = 0; i < 3000 && !paths.bMovingFinishdInPath; i++) Engine.Step();
		Assert.Equal(25, paths.prevPathIndex);
		Touches(At(TouchPhase.Began, 540f, 960f), At(TouchPhase.Moved, 840f, 960f)); // right, while the hero is still near the joint
		Engine.Run(30);
		Assert.Equal(CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex, paths.currentPathIndex); // no turn away from the robber
		Assert.Equal(paths.getAdjPathID(25, false, 1), paths.currentPathIndex);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void AfterACatchTheBagsLandingHandsTheChaseToTheNextThief()
	{
		CALVILIO_Hero hero = StartChase();
		Engine.Run(600);
		CALVILIO_AIPlayer.AI_PlayerObj.speed = hero.PlayerObj.speed / 2f; // a slowed robber: the hero reaches it
		for (int i = 0; i < 3000 && CALVILIO_AnimStatesCntrler.nHeroAnimState != 16; i++) Engine.Step();
		Assert.Equal(16, CALVILIO_AnimStatesCntrler.nHeroAnimState); // the catch
		// The hero's clip events: the robber is caught (5), then the catch animation has ended (1).
		CALVILIO_AnimStatesCntrler clips = hero.player.GetComponent<CALVILIO_AnimStatesCntrler>();
		clips.EndOfAnimCheck(5);
		clips.EndOfAnimCheck(1);
		Engine.Run(320);
		Assert.Equal((int)CALVILIO_GameView.ScreenModes.LevelUp_ExpandShrink, CALVILIO_GameView.nScreenMode);
		Vector3 caught = CALVILIO_AIPlayer.AI_Player.transform.position;
		CALVILIO_GameView.ChaseTapToContinue.GetComponent<ChaseTapToContinue>().HS_TapToContinue();
		CALVILIO_AIPlayer.pAIPlayerAnimController.EndOfAnimCheck(6); // the caught robber's clip has ended: the bag is thrown
		for (int i = 0; i < 120 && !hero.bNextAIPlayerGonnaPickPurse; i++) Engine.Step();
		Assert.Equal(1, hero.nAIPlayerIndex); // the bag has landed: the next thief comes for it
		Assert.True(Vector3.Distance(CALVILIO_AIPlayer.AI_Player.transform.position, caught) <= 20f); // from the caught one's last point
		for (int i = 0; i < 1200 && hero.bNextAIPlayerGonnaPickPurse; i++) Engine.Step();
		Assert.Equal((int)CALVILIO_GameView.ScreenModes.InGame, CALVILIO_GameView.nScreenMode);
		Assert.False(CALVILIO_Hero.bGameOver);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void AChaseOutOfEnergyShowsItsAlertForItsTimeThenReachesTheResult()
	{
		CALVILIO_Hero hero = StartChase();
		Engine.Run(300); // the robbery scene
		CALVILIO_PathInfo paths = hero.PlayerObj;
		paths.nEnergyMeter = paths.nEnergyMeterPrev = paths.nEnergyMeterNext = 0.02f; // nearly spent
		for (int i = 0; i < 600 && !CALVILIO_GameView.bOutOfEnergyTextAlert; i++) Engine.Step();
		Engine.Step();
		Assert.True(CALVILIO_GameView.DistanceExceedCanvas.activeSelf);
		Assert.Equal(CALVILIO_Constants.OutOfEnergy, CALVILIO_GameView.DistanceExceedCanvas.GetComponentInChildren<Text>().text);
		hero.player.GetComponent<CALVILIO_AnimStatesCntrler>().EndOfAnimCheck(1); // the loser clip's end event
		Engine.Run(200); // the alert's 2 s
		Assert.False(CALVILIO_GameView.DistanceExceedCanvas.activeSelf);
		Assert.Equal((int)CALVILIO_GameView.ScreenModes.CongratulationsEndless, CALVILIO_GameView.nScreenMode);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void ACatchMissionsRobberWaitsForTheMissionInfosTapThenRuns()
	{
		GameWorld.Start();
		CALVILIO_GameView.mission_ButtonEvents(6); // catch the robber
		Engine.Run(60);
		float robber = CALVILIO_AIPlayer.AI_PlayerObj.fTotDistTraveled;
		Engine.Run(30);
		Assert.Equal(robber, CALVILIO_AIPlayer.AI_PlayerObj.fTotDistTraveled);
		CALVILIO_GameView.MissionInfoCanvas.GetComponent<MissionInfoScript>().HS_TapToContinue();
		Engine.Run(120); // the mission info's closing, then the run
		Assert.True(CALVILIO_AIPlayer.AI_PlayerObj.fTotDistTraveled > robber);
	}

	[Fact]
	public void ABringBackMissionsFirstPlayPutsTheCompanionAtTheHerosStartAndTheItemAtItsRecord()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		CALVILIO_GameView.mission_ButtonEvents(14);
		Engine.Run(5);
		CALVILIO_PathInfo paths = hero.PlayerObj;
		var start = new Vector3(paths.pointPos[paths.nGameStrtPath, paths.nGameStrtPoint, 0], 0f, paths.pointPos[paths.nGameStrtPath, paths.nGameStrtPoint, 2]);
		Assert.True(Vector3.Distance(hero.player.transform.position, start) <= 20f); // a reversed run starts a point back
		Assert.True(Vector3.Distance(hero.Heroine.transform.position, hero.player.transform.position) < 1f);
		Vector3 record = hero.PlayerObj.pObj.missionObj_PlacedDetails.ElementAt(0).ObjPos;
		var item = (GameObject)typeof(CALVILIO_Hero).GetField("BB_CollectionItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hero);
		Assert.Equal((record.x, record.z), (item.transform.position.x, item.transform.position.z));
	}

	[Fact]
	public void TheLastTutorialsHeroRunsAfterTheMissionInfosTap()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		GameWorld.StartRun(4); // collect coins
		Assert.True(CALVILIO_Hero.bMissionIntro);
		Assert.True(hero.PlayerObj.fTotDistTraveled > 0f);
	}

	[Fact]
	public void TheKickTutorialsBallsKickedAtTheRobberCountAndTheSecondHitCompletesIt()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		GameWorld.StartRun(2); // its first ball lies 4.5 along path 25, its second on the left lane at three quarters
		CALVILIO_PathInfo paths = hero.PlayerObj;
		paths.EnergyDeAcceleratorFactorPerSecond = 0f; // GameWorld's path 25 is longer than the tutorial's energy lasts
		MethodInfo robberTrigger = typeof(CALVILIO_AIPlayer).GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.NonPublic);
		for (int hit = 1; hit <= 2; hit++)
		{
			if (hit == 2)
				Touches(At(TouchPhase.Began, 540f, 960f), At(TouchPhase.Moved, 240f, 960f)); // left, to the second ball's lane
			for (int i = 0; i < 4000 && !(paths.pObj.kickObjId != -1 && paths.pObj.fDistfrmPlyrTo_KickObj < 1.8f); i++) Engine.Step();
			Touches(At(TouchPhase.Began, 540f, 960f), At(TouchPhase.Ended, 540f, 960f)); // a tap while the ball is in kick range
			for (int i = 0; i < 100 && !CALVILIO_Hero.bkickObjFly; i++) Engine.Step();
			Assert.True(CALVILIO_Hero.bkickObjFly);
			GameObject ball = CALVILIO_ObjPlacing.dynObjList[CALVILIO_Objects.kickObj_InstanceID];
			Assert.NotNull(ball.GetComponent<CALVILIO_KickObjects>());
			// The ball reaching the robber, delivered as Unity's physics delivers a trigger.
			robberTrigger.Invoke(CALVILIO_AIPlayer.AI_Player.GetComponent<CALVILIO_AIPlayer>(), new object[] { ball.GetComponent<BoxCollider>() });
			Assert.Equal(hit, hero.nCollectedItemCount);
			for (int i = 0; i < 300 && CALVILIO_Hero.bkickObjFly; i++) Engine.Step();
		}
		Assert.True(hero.bMissionCompleted);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));

		// A robber level with the hero on its path: the kick aims the fixed 8 ahead.
		CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex = paths.currentPathIndex;
		CALVILIO_AIPlayer.AI_PlayerObj.fDistFrmStrtPnt = paths.fDistFrmStrtPnt - CALVILIO_AIPlayer.AI_PlayerObj.speed * 0.65f;
		float aim = 0f;
		hero.FindTarPosForKick_ThrowObjects(0.65f, ref aim);
		Assert.Equal(8f, aim);
	}

	[Fact]
	public void AHurdlesChallengeCountsEachHurdlePassedAndOneJumpedOverInTheHerosLaneAsASuccess()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		CALVILIO_GameView.mission_ButtonEvents(7); // a challenge: jump over hurdles
		Assert.Equal(2, hero.pMissionData.nChallengesInnerItemType);
		CALVILIO_Objects objects = hero.PlayerObj.pObj;
		int path = objects.nPathID;
		objects.ObjListInCurPathOfHero.Clear();
		foreach (float lane in new[] { 0f, 1f }) // the hero's lane and the next
			objects.ObjListInCurPathOfHero.Add(new CALVILIO_ObjInfo(1, path, 10f, lane, Vector3.zero, Vector3.zero, 200, 0, "Obstacle_Jump", 1.0f, 0.5f, 0.6f, 0f, false, 0f, 30f, 4f, false));
		objects.ObjListInCurPathOfHero.Add(new CALVILIO_ObjInfo(1, path, 10f, 1f, Vector3.zero, Vector3.zero, 203, 1, "Obstacle_Slide", 1.0f, 0.5f, 2.0f, 1.0f, false, 0f, 30f, 4f, false));
		Vector3 feet = new Vector3(0f, CALVILIO_AnimStatesCntrler.feetPos, 0f);

		Assert.Equal(0, objects.CheckCollisions(10f, feet - new Vector3(0f, 1f, 0f), 0f, false, 100f, 5f)); // over the hurdle
		objects.CheckCollisions(12f, feet, 0f, false, 100f, 5f); // all three passed
		Assert.Equal(2, hero.nNoOfCollectionObjHeroCrossed); // the hurdles, not the slide obstacle
		Assert.Equal(1, hero.nCollectedItemCount);
	}

	[Fact]
	public void ACollectionMissionEndsOnceItsTargetAndMissingMarginOfItsItemsArePassed()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		GameWorld.StartRun(15); // collect coins
		CALVILIO_PathInfo paths = hero.PlayerObj;
		int path = paths.currentPathIndex;
		int needed = (int)Mathf.Ceil(hero.pMissionData.nTargetCount * (1 + CALVILIO_Constants.fMissionItemMissingProb));
		// The mission's coins ahead of the hero, recorded as the placement records them (objType -1). GameWorld's paths lead
		// to no joint, past which the game places them.
		for (int k = 0; k <= needed; k++)
		{
			float ahead = paths.fDistFrmStrtPnt + 2f + k * 0.5f;
			float dist = paths.bTraverseReverse ? paths.pathLength[path] - ahead : ahead;
			paths.pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(1, path, dist, 0f, paths.findPos(path, dist, 0f), Vector3.zero, 0, -1, "null", 0.4f, 0.4f, 0.4f, 0f, false, Time.time, 30f, 0.5f, false));
		}
		paths.pObj.ObjListInCurPathOfHero = paths.objDetInGivenPath(path);
		int passed = 0;
		for (int i = 0; i < 4000 && !hero.bMissionManualEnding; i++)
		{
			passed = hero.nNoOfCollectionObjHeroCrossed;
			Engine.Step();
		}
		Assert.True(hero.bMissionManualEnding);
		Assert.True(passed < needed && hero.nNoOfCollectionObjHeroCrossed >= needed);
	}

	[Fact]
	public void AMultipleCollectionsItemsPassedBeforeTheirKindsTargetLowerItsScoreAndThosePassedAfterDoNot()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		CALVILIO_GameView.mission_ButtonEvents(12); // two kinds of items
		CALVILIO_Missions mission = hero.pMissionData;
		CALVILIO_Objects objects = hero.PlayerObj.pObj;
		int target = mission.nMultipleCollectionDatas[0, 2];
		MethodInfo won = typeof(CALVILIO_Hero).GetMethod("ScoreCalc_Missions", BindingFlags.Instance | BindingFlags.NonPublic);
		void PassFirstKind(int count, int collected) // with so many of the kind collected
		{
			hero.nCollectedMultipleItemCount[0] = collected;
			objects.ObjListInCurPathOfHero.Clear();
			for (int k = 0; k < count; k++)
				objects.ObjListInCurPathOfHero.Add(new CALVILIO_ObjInfo(1, objects.nPathID, 10f, 1f, Vector3.zero, Vector3.zero, mission.nMultipleCollectionDatas[0, 0], -1, "null", 0.4f, 0.4f, 0.4f, 0f, false, 0f, 30f, 0.5f, false));
			objects.CheckCollisions(12f, new Vector3(0f, CALVILIO_AnimStatesCntrler.feetPos, 0f), 0f, false, 100f, 5f);
			hero.nCollectedMultipleItemCount[0] = hero.nCollectedMultipleItemCount[1] = target;
			hero.dMissionStrtTime = Time.time; // the time part at its full 15000
			won.Invoke(hero, null);
		}

		CALVILIO_Constants.nNoOfCollectedCoins = 30;
		int coins = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
		PassFirstKind(8, target);
		Assert.Equal(50000, hero.nScore_Current);
		Assert.Equal(coins + 30, CALVILIO_Constants.nTotNoOfCoins); // the first clear keeps the run's coins
		PassFirstKind(target + 4, 0);
		Assert.True(hero.nScore_Current < 50000);
		Assert.Equal(coins + 30, CALVILIO_Constants.nTotNoOfCoins);
	}

	// A pattern's slot (Info/Patterns' cell 20) takes the item its placement record carries. The record is the one the
	// run's placement writes; in GameWorld's runs no pattern lands where an item is due.
	[Fact]
	public void APatternsSlotTakesTheBallItsRecordCarries()
	{
		CALVILIO_PathInfo paths = StartChase().PlayerObj;
		int[,] records = new int[10, 8];
		int[] ball = { 26, 0, 30, 10, 40, 502, 0, 0 }; // path, pattern, length, start, end, item, distances
		for (int k = 0; k < 8; k++) records[0, k] = ball[k];
		typeof(CALVILIO_PathInfo).GetField("nPatternPlacementDetails", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(paths, records);
		typeof(CALVILIO_PathInfo).GetField("nPatternPlacedCount", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(paths, 1);
		paths.pObj.objFrDraw.Clear();
		paths.patternBasedDynamicObjPlacement();
		CALVILIO_ObjInfo placed = Assert.Single(paths.pObj.objFrDraw, o => o.objType == 4);
		Assert.Equal((26, 25f), (placed.nPathId, placed.fDistFrmStrtPnt)); // the pattern's middle row
	}

	[Fact]
	public void CollisionCheckGivesTheCodeTheRunSwitchesOn()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		CALVILIO_Objects objects = hero.PlayerObj.pObj;
		int path = objects.nPathID;
		// Rows of Info/ObjectDatas: the jump obstacle (type 0, height 0.6) and the ball (type 4).
		var obstacle = new CALVILIO_ObjInfo(1, path, 10f, 0f, Vector3.zero, Vector3.zero, 200, 0, "Obstacle_Jump", 1.0f, 0.5f, 0.6f, 0f, false, 0f, 30f, 4f, false);
		var ball = new CALVILIO_ObjInfo(1, path, 11f, 0f, Vector3.zero, Vector3.zero, 500, 4, "Ball", 0.4f, 0.4f, 0.4f, 0f, false, 0f, 30f, 6f, false);
		objects.ObjListInCurPathOfHero.Clear();
		objects.ObjListInCurPathOfHero.Add(obstacle);
		Vector3 feet = new Vector3(0f, CALVILIO_AnimStatesCntrler.feetPos, 0f);

		Assert.Equal(10, objects.CheckCollisions(10f, feet, 0f, false, 100f, 5f)); // ran into it: the run ends
		Assert.Equal(0, objects.CheckCollisions(10f, feet, 1f, false, 100f, 5f)); // the next lane is clear
		Assert.Equal(0, objects.CheckCollisions(10f, feet - new Vector3(0f, 1f, 0f), 0f, false, 100f, 5f)); // feet 1 above its ground: jumped over

		objects.ObjListInCurPathOfHero[0] = ball;
		Assert.Equal(4, objects.CheckCollisions(10f, feet, 0f, false, 100f, 5f)); // a ball ahead: kick
		Assert.Equal(0, objects.kickObjId);
		Assert.Equal(0, objects.CheckCollisions(12f, feet, 0f, false, 100f, 5f)); // passed: marked crossed
		Assert.True(ball.bplyrCrsd);
	}
}
