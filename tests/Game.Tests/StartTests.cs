using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The start, with the main scene's roots as player/ loads them.
public class StartTests
{
	[Fact]
	public void StartUpLoadsTheDataAndStopsAtTheMissingStreets()
	{
		GameWorld.Empty();

		CALVILIO_FileReading.nobjLen = CALVILIO_FileReading.nHeroTotCount = CALVILIO_FileReading.nAIPlayerCount = 0; // left by earlier tests

		Program.LoadMainScene();
		Engine.Run(300);

		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "LevelInfo.db")));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "DCinfo.db")));
		Assert.True(CALVILIO_FileReading.nobjLen > 0);
		Assert.True(CALVILIO_FileReading.nHeroTotCount > 0);
		Assert.True(CALVILIO_FileReading.nAIPlayerCount > 0);
		CALVILIO_PathInfo path = GameObject.FindGameObjectWithTag("Player").GetComponent<CALVILIO_Hero>().PlayerObj;
		var patterns = (CALVILIO_PatternDataLoading)typeof(CALVILIO_PathInfo).GetField("pCALVILIO_PatternDataLoading", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(path);
		Assert.True(patterns.nTotalPatternCount > 0);

		// The first exception is the one start-up stops at: no SWS waypoint paths in this scene.
		string first = Debug.Logs.Find(line => line.StartsWith("Exception: "));
		Assert.StartsWith("Exception: IndexOutOfRangeException", first);
		Assert.Contains("CALVILIO_PathInfo.Load_StreetReferences()", first);
		Assert.Contains("CALVILIO_Hero.Start()", first);
	}

	// A device whose numbers take a decimal comma reads the data files' decimal points as points.
	[Fact]
	public void TheDataReadsTheSameOnADeviceWithADecimalComma()
	{
		CultureInfo device = CultureInfo.CurrentCulture;
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		try
		{
			CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
			Assert.Equal(10f, hero.pHeroData[0].BaseSpeed); // Info/HeroDatas' 10.0
			Assert.Equal(1.5f, CALVILIO_GameView.pMapObj.listVectorPos[1].x); // Info/MapPoint's 1.5
		}
		finally
		{
			CultureInfo.CurrentCulture = device;
		}
	}
}
