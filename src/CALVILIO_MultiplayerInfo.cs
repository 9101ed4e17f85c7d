/*
 * Keeps private per-level and overall win and play counters plus the current level number.
 */
using UnityEngine;

public class CALVILIO_MultiplayerInfo{


	private int nLevelWins, nLevelPlayed, nTotWins, nTotPlayed, nCurrLevel;
	
}
