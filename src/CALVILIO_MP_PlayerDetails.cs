/*
 * Holds one multiplayer participant's name, score, position, connection status, id and
 * local-player flag.
 */
using UnityEngine;

public class CALVILIO_MP_PlayerDetails : MonoBehaviour {

	public string name			= string.Empty;
	public int score			= 0;
	public int position			= 0;
	public string status		= "connecting";
	public bool isLocalPlayer	= false;
	public string playerId		= null;


	
}
