/*
 * Sorts player info by DistanceTraveled in descending order, putting the farthest player first;
 * equal distances compare as 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CALVILIO_Comparator : IComparer<CALVILIO_PlayerInfo>
{
	public int Compare(CALVILIO_PlayerInfo a, CALVILIO_PlayerInfo b)
	{
		CALVILIO_PlayerInfo a1 = a;
		CALVILIO_PlayerInfo b1 = b;
		if(a1.DistanceTraveled < b1.DistanceTraveled)
		{
			return 1;
		}
		if(a1.DistanceTraveled > b1.DistanceTraveled)
		{
			return -1;
		}
		return 0;
	}
}
