/*
 * Exercises the game's storage helpers on a world from GameWorld.Empty, which gives each test its
 * own new temporary persistentDataPath. The preference test writes through CALVILIO_Preference and
 * reads back after Engine.Reset, which stands in for a restart. It then swaps the raw PlayerPrefs
 * value to show that a changed value is refused and the default comes back.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Saved settings, the run patterns and the local object store, through the game's own code.
public class PreferenceAndStorageTests
{
	[Fact]
	public void SavedValuesSurviveARestartAndHandEditsAreRefused()
	{
		GameWorld.Empty();
		CALVILIO_Preference pref = CALVILIO_Preference.getInstance();
		pref._Set<int>("coins", 1250);
		pref._Set<float>("volume", 2.5f);
		pref._Set<string>("name", "Player One");
		pref._Set<string>("mail", "player@one");
		// The raw stored string is kept so its part from '@' onward can be reused below.
		string raw = PlayerPrefs.GetString("coins");

		Engine.Reset();
		Assert.Equal(1250, pref._Get<int>("coins", 0));
		Assert.Equal(2.5f, pref._Get<float>("volume", 0f));
		Assert.Equal("Player One", pref._Get<string>("name", ""));
		Assert.Equal("player@one", pref._Get<string>("mail", ""));

		// The stored text is "encoded@checksum": another value under the old checksum is refused.
		PlayerPrefs.SetString("coins", "zz" + raw.Substring(raw.IndexOf('@')));
		// 7 differs from the saved 1250, so getting it back shows the stored value was refused and
		// the default returned.
		Assert.Equal(7, pref._Get<int>("coins", 7));
	}

	[Fact]
	public void RunPatternsLoadFromInfoPatterns()
	{
		GameWorld.Empty();
		CALVILIO_PatternDataLoading patterns = new CALVILIO_PatternDataLoading();

		// One pattern: its five parameters and its three rows of three cells each mirror a line of
		// the resource's text.
		Assert.Equal(1, patterns.nTotalPatternCount);
		Assert.Equal(new[] { 3, 0, 0, 30, 10 }, patterns.nPatternParams[0]);
		Assert.Equal(new[] { new[] { -1, 200, -1 }, new[] { -1, 20, -1 }, new[] { 203, -1, 203 } }, patterns.nPatternDatas[0]);
	}

	[Fact]
	public void AnObjectIsStoredLocallyAndReadBack()
	{
		GameWorld.Empty();
		// Written and read back under the same name. The three fields compared cover a string and
		// two ints.
		calvilio_SerializerLocalStore.Save("caught.dat", new CALVILIO_CaughtDetails("Robber", 4, 3));

		CALVILIO_CaughtDetails back = calvilio_SerializerLocalStore.Load<CALVILIO_CaughtDetails>("caught.dat");
		Assert.Equal("Robber", back.Name);
		Assert.Equal(4, back.nAttempts);
		Assert.Equal(3, back.nCaughtCount);
	}
}
