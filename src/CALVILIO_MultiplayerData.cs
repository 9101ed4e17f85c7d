/*
 * Holds the multiplayer state and the league, reward and room tables for one game session as
 * public fields that other classes read and change directly. The constructor calls
 * ResetMultiplayerData, which zeroes counters and flags and rebuilds every fixed table.
 * MP_League_FirebaseData then overwrites the league coin values and the room player-count split
 * with '~'-separated strings read from static fields of CALVILIO_GameView. It must run after a
 * reset has allocated the arrays it writes into.
 */
using UnityEngine;
using System.Collections.Generic;
public class CALVILIO_MultiplayerData  
{
	/// <summary>
	/// The score bands are contiguous: each MIN is one more than the previous MAX. MP_BRONZEMIN is
	/// also used below as the plain value 10 in several tables and array sizes.
	/// </summary>
	public const int MP_BRONZEMIN = 10;
	public const int MP_BRONZEMAX = 200;
	public const int MP_SILVERMIN = 201;
	public const int MP_SILVERMAX = 400;
	public const int MP_GOLDMIN = 401;
	public const int MP_GOLDMAX = 600;
	public const int MP_DIAMONDMIN = 601;
	public const int MP_DIAMONDMAX = 800;

	public double dRoomCreationTime;
	public double dRoomCreationLocalTime;
	public bool bMultiPlayerMode;
	public int nMultiPlayerType;
	public int MP_PlayerPosition;
	public bool MP_bGameStart;
	public bool mp_stopCount;
	public double MP_nNumberCount;
	public bool bEndlessRunModeGameover;
	public bool bEndlessRunMode;
	public bool bMultiplayerGameOver;
	public int nWordFindScore;
	public bool[] bFindWordSuess;
	public int nLevelWins;
	public int nLevelPlayed;
	public int nTotWins;
	public int nTotPlayed;
	public int nCurrLevel;
	public int nPrevLevel;
	public int nMPAttempts;
	public int nCurrRewardPoints;
	public int nPrevRewardPoints;
	public int nTotalRewardPoints;
	public float nLocalPlayerCoincount;
	public int[,] nLeagueInfoData;
	public Dictionary<int,List<int>> nRewardPointsInfoData;
	public Dictionary<int,List<float>> nRewardCoinsInfoData;
	public int[] nMaxPlayerProb;
	/// <summary>
	/// The list is created once per instance, and ResetMultiplayerData appends to it rather than
	/// replacing it.
	/// </summary>
	public List<Vector3> vectCoinSrcPos = new List<Vector3> ();
	// Use this for initialization
	public CALVILIO_MultiplayerData()
	{
		ResetMultiplayerData();
	}
	public void ResetMultiplayerData()
	{
		// The eight points share x = 286 and step down in y from 392 to 168, about 31 to 33 units
		// apart.
		vectCoinSrcPos.Add (new Vector3 (286f, 392f, 0f));
		vectCoinSrcPos.Add (new Vector3 (286f, 359f, 0f));
		vectCoinSrcPos.Add (new Vector3 (286f, 328f, 0f));
		vectCoinSrcPos.Add (new Vector3 (286f, 294f, 0f));
		vectCoinSrcPos.Add (new Vector3 (286f, 262f, 0f));
		vectCoinSrcPos.Add (new Vector3 (286f, 231f, 0f));
		vectCoinSrcPos.Add (new Vector3 (286f, 200f, 0f));
		vectCoinSrcPos.Add (new Vector3 (286f, 168f, 0f));
		nWordFindScore = 0;
		// MP_BRONZEMAX / 40 is integer division, so 200 / 40 gives 5 flags.
		bFindWordSuess = new bool[ MP_BRONZEMAX/ 40];
		for (int i = 0; i < MP_BRONZEMAX/40; i++) {
			bFindWordSuess [i] = false;
		}
		bLeagueUP = false;
		bFinishedMultiplayer=false;
		bMultiPlayerMode=false;
		dRoomCreationTime = -1;
		nMultiPlayerType = 0;
		MP_PlayerPosition = 0;
		MP_bGameStart = false;
		mp_stopCount = false;
		bEndlessRunMode = false;
		bEndlessRunModeGameover = false;
		nLevelWins = 0;
		nLevelPlayed = 0;
		nTotWins =0;
		nTotPlayed = 0;
		nCurrLevel = 0;
		nCurrRewardPoints = 0;
		nCurrLeague = 0;
		// Rows come from the count of LeagueName names, with three columns each. The assignments
		// below write rows 0 through 8, so the enum needs at least nine names or an
		// IndexOutOfRangeException is thrown.
		nLeagueInfoData = new int[System.Enum.GetNames(typeof(LeagueName)).Length, 3];
		nMaxLeagueNumber = System.Enum.GetNames(typeof(LeagueName)).Length;
		// Eight rows of six ascending values; the last row starts with MP_BRONZEMIN, that is 10.
		MP_ModeLevelData = new int[,] 
		{
			{ 7, 32, 40, 49, 79,97},
			{ 5, 18, 44, 54, 59,81},
			{ 9, 35, 50, 61, 85,101 },
			{ 9, 35, 50, 61, 85,101 },
			{ 15, 26, 51, 118, 144,162},
			{ 8, 22, 30, 41, 57,76},
			{ 6, 16, 21, 25, 29,36},
			{ MP_BRONZEMIN, 11, 17, 23, 33,43}
		};
		nLeagueScoreFactor = new float[]{ 1, 1.25f, 1.5f, 1.75f, 2, 4, 7.5f, 15, 50 };
		arr_LeagueCoin = new int[MP_BRONZEMIN];
		// Nine entries, matching the nine score factors above; MP_SILVERMAX supplies the value 400
		// here.
		arr_LeagueCoin = new int[] { 100,250,300,300,MP_SILVERMAX,MP_SILVERMAX,500,500,500 };
		arr_GameTimeing = new int[]{ 2, 3, 4 };
		// Each row holds three values per league index, rising from {3, 100, 50} in row 0 to {50,
		// 100000, 2000} in row 8. MP_GOLDMAX and MP_BRONZEMIN supply 600 and 10.
		nLeagueInfoData [0,0] = 3;
		nLeagueInfoData [0,1] = 100;
		nLeagueInfoData [0, 2] = 50;

		nLeagueInfoData [1,0] = 5;
		nLeagueInfoData [1,1] = 250;
		nLeagueInfoData [1, 2] = 50;

		nLeagueInfoData [2,0] = 7;
		nLeagueInfoData [2,1] = MP_GOLDMAX;
		nLeagueInfoData [2, 2] = 50;

		nLeagueInfoData [3,0] = MP_BRONZEMIN;
		nLeagueInfoData [3,1] = 1000;
		nLeagueInfoData [3, 2] = 100;

		nLeagueInfoData [4,0] = MP_BRONZEMIN;
		nLeagueInfoData [4,1] = 2500;
		nLeagueInfoData [4, 2] = 100;


		nLeagueInfoData [5,0] = 15;
		nLeagueInfoData [5,1] = 5000;
		nLeagueInfoData [5, 2] = 250;


		nLeagueInfoData [6,0] = 20;
		nLeagueInfoData [6,1] = 10000;
		nLeagueInfoData [6, 2] = 500;


		nLeagueInfoData [7,0] = 30;
		nLeagueInfoData [7,1] = 25000;
		nLeagueInfoData [7, 2] = 1000;


		nLeagueInfoData [8,0] = 50;
		nLeagueInfoData [8,1] = 100000;
		nLeagueInfoData [8, 2] = 2000;



		// Keyed by a count from 1 to 8; each list has exactly as many entries as its key, in
		// descending order.
		nRewardPointsInfoData = new Dictionary<int,List<int>> ();
		nRewardPointsInfoData.Add (1, new List<int> { 50 });
		nRewardPointsInfoData.Add (2, new List<int> { 50,MP_BRONZEMIN });
		nRewardPointsInfoData.Add (3, new List<int> { 60,25,MP_BRONZEMIN });
		nRewardPointsInfoData.Add (4, new List<int> { 75,40,20,5 });
		nRewardPointsInfoData.Add (5, new List<int> { 90,50,30,15,5 });
		nRewardPointsInfoData.Add (6, new List<int> { 100,60,40,25,MP_BRONZEMIN,5 });
		nRewardPointsInfoData.Add (7, new List<int> { 100,80,60,45,25,MP_BRONZEMIN,5 });
		nRewardPointsInfoData.Add (8, new List<int> { 100,90,80,60,45,25,MP_BRONZEMIN,5 });


		// Same keys and list lengths as the reward points table; for every key above 1 the last
		// entry is 0.
		nRewardCoinsInfoData= new Dictionary<int,List<float>> ();
		nRewardCoinsInfoData.Add (1, new List<float> { 1 });
		nRewardCoinsInfoData.Add (2, new List<float> { 1.5f,0f });
		nRewardCoinsInfoData.Add (3, new List<float> { 1.5f,0.75f,0f });
		nRewardCoinsInfoData.Add (4, new List<float> { 1.5f,0.75f,0.25f,0f });
		nRewardCoinsInfoData.Add (5, new List<float> { 1.5f,1f,0.5f,0.25f,0f });
		nRewardCoinsInfoData.Add (6, new List<float> { 1.5f,1f,0.5f,0.30f,0.2f,0f });
		nRewardCoinsInfoData.Add (7, new List<float> { 1.5f,1.25f,0.75f,0.5f,0.30f,0.2f,0f });
		nRewardCoinsInfoData.Add (8, new List<float> { 1.5f,1.25f,0.75f,0.60f,0.4f,0.2f,0.1f,0f });
		// Ten slots, filled by MP_League_FirebaseData; until then all are 0.
		nMaxPlayerProb = new int[MP_BRONZEMIN];
		nMaximumPlayersInRoom = 6;
	}
	public void MP_League_FirebaseData()
	{
		// Parts are parsed in order into arr_LeagueCoin. More than nine parts throws
		// IndexOutOfRangeException, and a non-numeric part throws FormatException. Fewer parts
		// leave the trailing default values unchanged.
		sLeagueCoin =CALVILIO_GameView.sMp_LeagueCoin;
		var coinarr = sLeagueCoin.Split('~');
		for (int i = 0; i < coinarr.Length;i++) {
			arr_LeagueCoin [i] = int.Parse (coinarr [i]);
		}
		sMaxRoomProb=CALVILIO_GameView.sMP_RoomProb;
		// Same parsing into the ten-slot nMaxPlayerProb. For example, "50~30~20" fills slots 0 to
		// 2, which are then copied into the eight, four and two room percentages.
		var probArray = sMaxRoomProb.Split('~');
		for (int i = 0; i < probArray.Length;i++) {
			nMaxPlayerProb [i] = int.Parse (probArray [i]);
		}
		nEightRoomPercentage = nMaxPlayerProb [0];
		nFourRoomPercentage = nMaxPlayerProb [1];
		nTwoRoomPercentage = nMaxPlayerProb [2];
	}
	public string sMaxRoomProb;
	public string sLeagueCoin;
	public int nMaximumPlayersInRoom;
	public int MP_PlayerScore ;
	public int[,] MP_ModeLevelData;
	public float[] nLeagueScoreFactor;
	public int[] arr_LeagueCoin;
	public bool bFinishedMultiplayer;
	public int nCurrLeague;
	public int nPrevLeague;
	public int nReward_LeagueCompleted;
	public int nMaxLeagueNumber;
	public bool bLeagueUP;
	/// <summary>
	/// Set only by MP_League_FirebaseData, from nMaxPlayerProb slots 0, 1 and 2 respectively.
	/// </summary>
	public int nEightRoomPercentage;
	public int nFourRoomPercentage;
	public int nTwoRoomPercentage;
	public int[] arr_GameTimeing;
}
