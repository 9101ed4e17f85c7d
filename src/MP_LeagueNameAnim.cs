/*
 * Holds league-name animation state: flag, timers, increment, one-second default duration.
 */
using UnityEngine;
using UnityEngine.UI;

public class MP_LeagueNameAnim
{
	public bool bAnim;
	public float fTime;
	public float fIncVal;
	public float fTotTime = 1.0f;
	
	//constructor
	public MP_LeagueNameAnim()
	{
		
	}
}
