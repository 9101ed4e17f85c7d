/*
 * Each save class is tested by writing encrypted bytes through one instance and reading them
 * through a fresh one, so the result comes from the stored rows and not from the writer's own
 * state. Every test starts from GameWorld.Empty(). The map test checks that an insert the table
 * refuses is caught and logged rather than thrown.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

// The level, daily-challenge and map-star data kept in SQLite through the SQLite4Unity3d facade.
public class SaveDataTests
{
	/// <summary>
	/// Encrypts the text's ASCII bytes; the reads are compared with the plain text, so getTableData
	/// hands back the decrypted bytes.
	/// </summary>
	static byte[] Saved(string text)
	{
		return CALVILIO_EncodeDecode.encrypt(Encoding.ASCII.GetBytes(text));
	}

	[Fact]
	public void LevelDataReadsBackTheLastBytesWritten()
	{
		GameWorld.Empty();
		var levels = new CALVILIO_saveLevelData();
		// This text is longer than the update's, so reading back exactly the shorter text shows
		// the row was replaced, with no old bytes left over.
		levels.insertTableInfo(4, 1, Saved("{\"first\":1} written on the first run of level 4"));
		levels.updateTableInfo(4, 1, Saved("{\"second\":2}"));

		var reopened = new CALVILIO_saveLevelData();
		Assert.Equal("{\"second\":2}", Encoding.ASCII.GetString(reopened.getTableData(4, 1)));
		// Key (5, 1) was never written: the read gives null and the presence check gives false.
		Assert.Null(reopened.getTableData(5, 1));
		Assert.False(reopened.isAlreadyPresent(5, 1));
	}

	[Fact]
	public void DailyChallengeDataReadsBackTheLastBytesWritten()
	{
		GameWorld.Empty();
		var challenges = new CALVILIO_SaveDailyChallengesDatas();
		challenges.insertTableInfo(2, 0, Saved("{\"day\":1}"));
		// Here the update is the longer text, the reverse of the level test.
		challenges.updateTableInfo(2, 0, Saved("{\"day\":2} after the challenge was played again"));

		var reopened = new CALVILIO_SaveDailyChallengesDatas();
		Assert.Equal("{\"day\":2} after the challenge was played again", Encoding.ASCII.GetString(reopened.getTableData(2, 0)));
		Assert.Null(reopened.getTableData(3, 0));
		Assert.False(reopened.isAlreadyPresent(3, 0));
	}

	[Fact]
	public void FailingInsertReachesTheGamesCatch()
	{
		GameWorld.Empty();
		var map = new CALVILIO_MapAPI(new Rect(0, 0, 320, 480), new Vector2[10], new Texture2D[1], "off", "on", 10, 10);
		map.insertLevelStarData(3, 2);
		// Fewer stars change no row, so the map tries a second row for level 3, which the table refuses.
		map.insertLevelStarData(3, 1);

		// The refusal appears as a "Log: Excep:" line carrying the constraint message, so the
		// caught failure goes to the log and leaves the test running.
		Assert.Contains(Debug.Logs, line => line.StartsWith("Log: Excep:") && line.Contains("constraint"));
	}
}
