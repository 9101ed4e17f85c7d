using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Issues 10, 13, 14 and 17: run input, turns at a junction, pickups, the next thief after a catch, a run's end out of
// energy, the robber and the bring-back item of missions, and the hero's collision check, through the hero's own touch
// handler and object lists.
public class RunTests
{
	static Touch At(TouchPhase phase, float x, float y)
	{
		return new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(1f, 0f), deltaTime = 0.1f, tapCount = 1 };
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
		Input.touches = new[] { At(TouchPhase.Began, 540f, 960f) };
		Engine.Step();
		Input.touches = new[] { At(TouchPhase.Moved, 240f, 960f) };
		Engine.Step();
		Input.touches = new Touch[0];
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
	public void ASideSwipeJustAfterAPathEndTurnsOntoThatSidesPath()
	{
		CALVILIO_Hero hero = StartChase();
		CALVILIO_PathInfo paths = hero.PlayerObj;
		// The chase runs path 25 to its end, at the joint of 25, 26 and 27 (GameWorld), and goes on along a side path.
		for (int i = 0; i < 3000 && !paths.bMovingFinishdInPath; i++) Engine.Step();
		Assert.Equal(25, paths.prevPathIndex);
		Input.touches = new[] { At(TouchPhase.Began, 540f, 960f) };
		Engine.Step();
		Input.touches = new[] { At(TouchPhase.Moved, 840f, 960f) }; // right, while the hero is still near the joint
		Engine.Step();
		Input.touches = new Touch[0];
		Engine.Run(30);
		Assert.Equal(paths.getAdjPathID(25, false, 2), paths.currentPathIndex);
		Assert.NotEqual(-1, paths.currentPathIndex);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void AfterACatchTheBagsLandingHandsTheChaseToTheNextThief()
	{
		CALVILIO_Hero hero = StartChase();
		Engine.Run(600);
		// The hero's clip events: the robber is caught (5), then the catch animation has ended (1).
		CALVILIO_AnimStatesCntrler clips = hero.player.GetComponent<CALVILIO_AnimStatesCntrler>();
		clips.EndOfAnimCheck(5);
		clips.EndOfAnimCheck(1);
		Engine.Run(320);
		Assert.Equal((int)CALVILIO_GameView.ScreenModes.LevelUp_ExpandShrink, CALVILIO_GameView.nScreenMode);
		CALVILIO_GameView.ChaseTapToContinue.GetComponent<ChaseTapToContinue>().HS_TapToContinue();
		CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd = 6; // the state the caught robber's clip leaves for the bag throw
		for (int i = 0; i < 120 && !hero.bNextAIPlayerGonnaPickPurse; i++) Engine.Step();
		Assert.Equal(1, hero.nAIPlayerIndex); // the bag has landed: the next thief comes for it
		for (int i = 0; i < 1200 && hero.bNextAIPlayerGonnaPickPurse; i++) Engine.Step();
		Assert.Equal((int)CALVILIO_GameView.ScreenModes.InGame, CALVILIO_GameView.nScreenMode);
		Assert.False(CALVILIO_Hero.bGameOver);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void AChaseOutOfEnergyShowsItsAlertForItsTimeThenReachesTheResult()
	{
		CALVILIO_Hero hero = StartChase();
		for (int i = 0; i < 3000 && !CALVILIO_GameView.bOutOfEnergyTextAlert; i++) Engine.Step();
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
		Assert.True(Vector3.Distance(hero.Heroine.transform.position, start) < 1f);
		Vector3 record = hero.PlayerObj.pObj.missionObj_PlacedDetails.ElementAt(0).ObjPos;
		var item = (GameObject)typeof(CALVILIO_Hero).GetField("BB_CollectionItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hero);
		Assert.Equal((record.x, record.z), (item.transform.position.x, item.transform.position.z));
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
