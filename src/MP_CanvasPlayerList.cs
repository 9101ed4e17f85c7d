using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;

public class MP_CanvasPlayerList : MonoBehaviour
{
	public static GameObject playerNameEntryPrefab;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Adds one row under the object named "playerlist"; that object must be active in the scene or
	/// GameObject.Find returns null and this throws.
	/// </summary>
	public static void CreateGamePlayerData(string name,bool IsLocal)
	{
		Transform parentPanel = GameObject.Find ("playerlist").transform;

		// The static field is overwritten on every call, so it only ever holds the most recently
		// created row.
		playerNameEntryPrefab = Instantiate(Resources.Load("MP_CanvasPrefabs/Player"), new Vector3(0,0,0), Quaternion.identity) as GameObject;
		
		playerNameEntryPrefab.SetActive (true);
		// Scale is reset to 1 after parenting because SetParent keeps the world transform and the
		// row would otherwise inherit the panel's scaling.
		playerNameEntryPrefab.transform.SetParent (parentPanel);
		playerNameEntryPrefab.transform.localScale = new Vector3(1,1,1);
		
		playerNameEntryPrefab.transform.Find ("Name").GetComponent<TextMeshProUGUI> ().text = name;
	
		//make current player name color different
		if(IsLocal)
		{
			playerNameEntryPrefab.transform.Find ("Name").GetComponent<TextMeshProUGUI> ().color =  new Color(1f,1f,1f,0.65f);
		}
		else
		{
			playerNameEntryPrefab.transform.Find ("Name").GetComponent<TextMeshProUGUI> ().color = new Color(1f,0.92f,0.016f,0.65f);
		}
	}
	
	//set gameplayer all score
	public static void UpdateGamePlayerData()
	{
		Debug.Log ("score updation" + PhotonNetwork.PlayerList [0].GetScore () + "LL"+PhotonNetwork.PlayerList.Length);
		// Child text index i is paired with PlayerList[i], so the row order must match the Photon
		// player order. Text children beyond the players (a racer who has left) are left empty.
		for(int i=0;i<GameObject.Find ("playerlist").GetComponentsInChildren<TextMeshProUGUI>().Length;i++)
		{
			
			GameObject.Find ("playerlist").GetComponentsInChildren<TextMeshProUGUI>()[i].text = string.Empty;
			// Shows the name and score separated by one space, e.g. "Sam 120".
			if (i < PhotonNetwork.PlayerList.Length)
				GameObject.Find ("playerlist").GetComponentsInChildren<TextMeshProUGUI>()[i].text = PhotonNetwork.PlayerList [i].Get_MP_PlayerName ()+" "+ PhotonNetwork.PlayerList [i].GetScore ();
		}
	}
}
