using System;
using System.IO;
using UnityEngine;
using Xunit;

// A mission level from the generator and the hero's level table; the pattern loader and a short file.
public class LevelDataTests
{
	[Fact]
	public void MissionLevelTakesItsTypeFromTheTableAndGetsItsTargets()
	{
		CALVILIO_Hero hero = GameWorld.Start().GetComponent<CALVILIO_Hero>();
		var generator = new CALVILIO_LevelGenerator();
		int[,] table = hero.nPreDefinedMissionLevelInfo;

		// Mission 7: a challenge (type 1, sub 2) against the robber; difficulty 0.3*7/35 + 2*0.05 = 0.16 gives 3 + 1.
		CALVILIO_Missions challenge = generator.StarterLevelDatas(7, table[7, 0], table[7, 1]);
		Assert.Equal(1, challenge.nMissionType);
		Assert.Equal(2, challenge.nChallengesInnerItemType);
		Assert.True(challenge.bIsAiPlayerNeed);
		Assert.Equal(4, challenge.nTargetCount);

		// Mission 9: a challenge of sub-index 4, kept among the four kinds (0 ball, 1 bottle, 2 hurdles, 3 boxes).
		Assert.Equal(0, generator.StarterLevelDatas(9, table[9, 0], table[9, 1]).nChallengesInnerItemType);

		// Mission 11: a word to find (type 3); the target is the word's length.
		CALVILIO_Missions word = generator.StarterLevelDatas(11, table[11, 0], table[11, 1]);
		Assert.Equal(3, word.nMissionType);
		Assert.Equal(word.WordTobeFind.Length, word.nTargetCount);
	}

	// The loader reads Resources "Info/Patterns" next to the test program; the short file is written there and the
	// real one put back afterwards (Engine.Reset empties the Resources cache both times).
	[Fact]
	public void PatternLoaderRefusesAFileShorterThanItsCounts()
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Info", "Patterns");
		string real = File.ReadAllText(file);
		try
		{
			Engine.Reset();
			File.WriteAllText(file, "1\n3~0~0~30~10\n-1\t200\t-1\n");
			Assert.Throws<NullReferenceException>(() => new CALVILIO_PatternDataLoading());
		}
		finally
		{
			File.WriteAllText(file, real);
			Engine.Reset();
		}
		Assert.Equal(1, new CALVILIO_PatternDataLoading().nTotalPatternCount);
	}
}
