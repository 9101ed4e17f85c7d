/*
 * Drives the multiplayer game-over screen. Awake caches child references and resets the animation
 * timers. OnEnable resets the screen each time it is shown: it hides the back button, winner
 * banner and alerts, and fills the labels, league entry fee and life/key/coin counts. Each frame,
 * Update routes Escape to the topmost open alert or to leaving, advances the coin collection
 * animation after a start delay, runs the coin count-up while bCoinCountAnim is set, and hides the
 * winner banner after its animation. Canvas_GameOver_CreatePlayer builds one result row per
 * player. Much of the state lives in static fields of CALVILIO_GameView and its multiplayer
 * manager.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;
using Hashtable=ExitGames.Client.Photon.Hashtable;


public class MP_GameOverCanvasScript : MonoBehaviour
{
	CALVILIO_CollectionAnim pCollectionAnim;
	
	CALVILIO_MP_Timer MP_Timer;
	
	/// <summary>
	/// Static, so every instance shares it; Awake resets it to false.
	/// </summary>
	public static bool bCoinAnim;
	
	/// <summary>
	/// delayAnimTime is the wait in seconds before the coin collection animation may draw, and
	/// delayStartAnim counts the seconds waited so far. Awake assigns both, so values set in the
	/// Inspector are overwritten.
	/// </summary>
	public float delayAnimTime,delayStartAnim;
	/// <summary>
	/// bdelayFinished latches true once the start delay has passed; in this class only Awake clears
	/// it. bCoinCountAnim is public and is cleared by DrawCoinCountAnim after one second of
	/// counting.
	/// </summary>
	public bool bdelayFinished,bCoinCountAnim;
	
	/// <summary>
	/// Seconds elapsed in the coin count-up; reset in Awake, in OnEnable and when the count-up
	/// ends.
	/// </summary>
	private float fCoinCountAnimTime;
	private int nAnimCount;
	
	/// <summary>
	/// Holds the row most recently created by Canvas_GameOver_CreatePlayer, not the prefab asset;
	/// each call overwrites it.
	/// </summary>
	public static GameObject playerScoreEntryPrefab_GOver;

	private GameObject pNotEnoughAlert;
	private GameObject objCharBtn,objBoostBtn;
	private Text txtCharBtn, txtBoostBtn;
	private TextMeshProUGUI  txtLifeCount,txtKeyCount,txtCoinCount;

	/// <summary>
	/// Every lookup here needs the named child to exist, or the chained .gameObject, .transform or
	/// GetComponent call throws.
	/// </summary>
	void Awake()
	{
		pNotEnoughAlert		=	transform.Find("NotEnoughAlert").gameObject;
		pCollectionAnim 	= 	GetComponent<CALVILIO_CollectionAnim>();
		
		objCharBtn 	= 	transform.Find("Character_Btn").gameObject;
		objBoostBtn = 	transform.Find("Boost_Btn").gameObject;
	
		txtCharBtn 	= 	objCharBtn.transform.Find("Text").GetComponent<Text>();
		txtBoostBtn	= 	objBoostBtn.transform.Find("Text").GetComponent<Text>();
		
		txtLifeCount = 	transform.Find("TopBar").transform.Find("Image_life").transform.Find("count").GetComponent<TextMeshProUGUI>();
		txtKeyCount = 	transform.Find("TopBar").transform.Find("Image_key").transform.Find("count").GetComponent<TextMeshProUGUI>();
		txtCoinCount = 	transform.Find("TopBar").transform.Find("Image_coin").transform.Find("count").GetComponent<TextMeshProUGUI>();
		
		bCoinAnim=false;

		bdelayFinished	 =	false;
         delayAnimTime   =  3.0f;
		delayStartAnim=0.0f;
		
		fCoinCountAnimTime = 0.0f;
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	/// <summary>
	/// GetComponent returns null when the object has no CALVILIO_CollectionAnim, hence the check
	/// before hiding its canvas.
	/// </summary>
	void OnDisable()
	{
		if(pCollectionAnim!=null)	
			pCollectionAnim.HideCanvas();
	}
	
	/// <summary>
	/// Runs each time the screen is shown, so earlier results, alerts and counts from a previous
	/// game are cleared or refreshed here.
	/// </summary>
	void OnEnable()
	{
		transform.Find("MP_Backbtn").gameObject.SetActive(false);
		
		fCoinCountAnimTime = 0.0f;
		
		transform.Find("WinnerBg").gameObject.SetActive(false);

		if(pNotEnoughAlert.activeInHierarchy == true)
			pNotEnoughAlert.SetActive(false);

		// The shared no-internet alert may not exist yet, so it is null-checked before being read.
		if(CALVILIO_GameView.NoInternetConnectionAlert!=null && CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy==true)
			CALVILIO_GameView.NoInternetConnectionAlert.SetActive(false);

		txtCharBtn.text	= 	CALVILIO_Constants.Avatars;
		txtBoostBtn.text= 	CALVILIO_Constants.FreeLableName;

		transform.Find("MasterObj").transform.Find("Panel").transform.Find("Header").transform.Find("Name").GetComponent<Text>().text 		= CALVILIO_Constants.MP_Name ;
		transform.Find("MasterObj").transform.Find("Panel").transform.Find("Header").transform.Find("Score").GetComponent<Text>().text 	= CALVILIO_Constants.Score ;
		transform.Find("MasterObj").transform.Find("Panel").transform.Find("Header").transform.Find("Points").GetComponent<Text>().text	= CALVILIO_Constants.MP_Points ;
		transform.Find("Text_waitTime").GetComponent<Text>().text	= CALVILIO_Constants.GameFinished ;

		//Coin Counts
		if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague < CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nMaxLeagueNumber)
		{
			// Below the top league, the fee is arr_LeagueCoin[nCurrLeague]. It is passed as text
			// to CALVILIO_GameView.ReplaceWord together with HundredToPlay and the token "99".
			transform.Find ("Pay_Coin").transform.Find ("Count").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord (CALVILIO_Constants.HundredToPlay, "99", CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.arr_LeagueCoin [CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague].ToString ());
		} 
		else
		{
			// At or past the top league, the last array entry is used, so the index stays in
			// range. With five entries, arr_LeagueCoin[4] is shown.
			transform.Find ("Pay_Coin").transform.Find ("Count").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord (CALVILIO_Constants.HundredToPlay, "99", (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.arr_LeagueCoin [CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.arr_LeagueCoin.Length-1]).ToString ());
		}

		//current lives and coins and keys count
		txtLifeCount.text	=	 string.Empty +  CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount ();
		txtKeyCount.text 	=	string.Empty +  CALVILIO_Constants.nTotKeysCount;
		txtCoinCount.text	= 	string.Empty +  CALVILIO_Constants.nTotNoOfCoins;

	}
	
	/// <summary>
	/// Queued by Update through Invoke; reaches the banner through the manager's MP_GameOver_canvas
	/// rather than this transform.
	/// </summary>
	void DisableWineerAlert()
	{
		CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.transform.Find("WinnerBg").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Builds the heading with rich-text tags around the amount. For nCoin = 150 it reads Need +
	/// &lt;color="yellow"&gt;&lt;b&gt; 150 &lt;/b&gt;&lt;/color&gt; + Coins. The alert is then
	/// activated.
	/// </summary>
	public void setGameOver_NotEnoughCoinAlert(int nCoin)
	{
		pNotEnoughAlert.transform.Find("Heading").transform.GetComponent<Text>().text =  CALVILIO_Constants.Need +"<color=\"yellow\"><b> " + nCoin.ToString() +" </b></color> "+ CALVILIO_Constants.Coins  ;

		pNotEnoughAlert.transform.Find("Description").GetComponent<Text>().text =  CALVILIO_Constants.GetMore +"?";
		pNotEnoughAlert.transform.Find ("LaterBtn").GetComponentInChildren<Text> ().text = CALVILIO_Constants.Later;
		pNotEnoughAlert.transform.Find ("StoreBtn").GetComponentInChildren<Text> ().text =  CALVILIO_Constants.StoreLableName;

		pNotEnoughAlert.SetActive(true);
	}	
	
	// Update is called once per frame
	void Update ()
	{
		// Escape is handled only while the game-over canvas is active, and the branches below
		// close one thing per press, in priority order.
		if(Input.GetKeyUp (KeyCode.Escape))
		{
			if(CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.activeInHierarchy == true)
			{

				// An open connection-lost alert always takes priority; Quit(false) closes it
				// without sound.
				if(CALVILIO_GameView.pMultiplayerManager.MP_ConnectionLost_canvas.activeInHierarchy == true)
				{
					CALVILIO_GameView.pMultiplayerManager.MP_ConnectionLost_canvas.GetComponent<MP_ConnectioLost>().Quit(false);
				}
				else
				if(CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas != null && CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas.activeInHierarchy == false && CALVILIO_MP_NetworkManager.bIsAllPlayerComplete == false && CALVILIO_GameView.bMP_GameOverFinishedBtnClick == true)
				{

					// Reached only when the exit alert exists but is hidden, not every player has
					// completed, and the finish button was clicked. Escape then opens the
					// wait-or-exit alert instead of leaving.
					CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas.SetActive(true);
				}
				else
					if(CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas == null)
				   {
					
							// With no exit alert canvas, Escape closes the no-internet alert,
							// otherwise the not-enough-coins alert without sound, and otherwise
							// leaves through GameInterfaceButtonEvent.
							if(CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy == true)
								CALVILIO_GameView.MP_CloseNoInternetAlert();
							else if(pNotEnoughAlert.activeInHierarchy == true)
								setNotEnough_Later(false);
							else
								CALVILIO_GameView.GameInterfaceButtonEvent();
				   }
					else
				    {
						// Escape does nothing until the exit alert's animation has finished, so
						// quick repeated presses cannot cut it short. After that, an open exit
						// alert is hidden first, then the same order as above applies.
						if(CALVILIO_GameView.pMultiplayerManager.isExitAlertAnimFinished())
						{
							if(CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas.activeInHierarchy == true)
							{
								CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas.SetActive(false);

							}
							else if(CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy == true)
								CALVILIO_GameView.MP_CloseNoInternetAlert();
							else if(pNotEnoughAlert.activeInHierarchy == true)
								setNotEnough_Later(false);
							else
								CALVILIO_GameView.GameInterfaceButtonEvent();
							
						}

				   }
			}
		}
		
		// Runs every frame, whether or not Escape was pressed.
		DrawCoinCollectionAnim();
		
		if(bCoinCountAnim == true)
			DrawCoinCountAnim();
		
		// Invoke is scheduled on every frame these conditions hold. The first DisableWineerAlert
		// that runs hides the banner, which ends the condition.
		if(CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.activeInHierarchy == true &&
		   CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.transform.Find("WinnerBg").gameObject.activeInHierarchy == true &&
		   CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.transform.Find("WinnerBg").GetComponent<Animation>().isPlaying == false
		   )
			Invoke ("DisableWineerAlert", 2.0f);
	}
	
	/// <summary>
	/// The first part waits out the start delay. With delayAnimTime 3 at 60 fps, about 180 frames
	/// pass before bdelayFinished latches. Drawing then also waits until both game-over animations
	/// in CALVILIO_GameView report false. The multiplayer game-over flag is cleared once there, and
	/// the collection animation is drawn only while its bCollectAnim is set.
	/// </summary>
	public void DrawCoinCollectionAnim()
	{
		if(bdelayFinished == false)
		{
			if(delayStartAnim < delayAnimTime)
				delayStartAnim += Time.deltaTime;
			else
				bdelayFinished = true;
		}
		
		if(CALVILIO_GameView.bGameOverPlayerListAnim == false && CALVILIO_GameView.bPlayerMoveGOverAnim == false && bdelayFinished == true)
		{
			if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiplayerGameOver == true)
			{
				CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiplayerGameOver = false;
			}
			
			if(pCollectionAnim.bCollectAnim == true)
				pCollectionAnim.DrawCanvas_CollectionAnim();
		}
	}
	
	//Coin Count Anim
	public void DrawCoinCountAnim()
	{
		// Counts up for one second. When the second is up, the gain is added to the stored total,
		// the total is saved through CALVILIO_Preference under playerPref_TotCoins, and the timer
		// and flag are cleared.
		fCoinCountAnimTime += Time.deltaTime;
		
		if(fCoinCountAnimTime > 1.0f)
		{
			// The (int) cast drops any fractional part of the local player's coin count before it
			// is added.
			CALVILIO_Constants.nTotNoOfCoins += (int)CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nLocalPlayerCoincount;
			CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins,CALVILIO_Constants.nTotNoOfCoins);
	
			fCoinCountAnimTime = 0.0f;
			bCoinCountAnim = false;

			txtCoinCount.text =  CALVILIO_Constants.nTotNoOfCoins.ToString();
		}
		
		// Runs on every call, including the final one, where the timer is already 0 and the total
		// already includes the gain. The text set in the branch above is therefore overwritten
		// here. Example: with a total of 500 and a gain of 40, Linear_ease gets 500 as start, 540
		// as end, 1.0 as duration and the elapsed time.
		nAnimCount = (int) CALVILIO_EaseFunction.Linear_ease(fCoinCountAnimTime,CALVILIO_Constants.nTotNoOfCoins,CALVILIO_Constants.nTotNoOfCoins+CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nLocalPlayerCoincount,1.0f);
		txtCoinCount.text  =  nAnimCount.ToString();
	}
	
	//Back Button Event
	public void canvas_MultiplayerGameoverBackButtonEvent()
	{
		// && binds tighter than ||, so this is ((screen mode 24 and not all complete) or
		// bGameOverDelay) and the finish button was clicked. Example: with bGameOverDelay true and
		// the button clicked, the exit alert opens even when every player has completed.
		if(((CALVILIO_GameView.nScreenMode == 24) && CALVILIO_MP_NetworkManager.bIsAllPlayerComplete == false || CALVILIO_GameView.pMultiplayerManager.bGameOverDelay == true) && CALVILIO_GameView.bMP_GameOverFinishedBtnClick == true)
		{
			CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas.SetActive(true);
		}
		else
			CALVILIO_GameView.GameInterfaceButtonEvent();
	}
	
	//Home Btn Event
	public void canvas_HomeButtonEvent()
	{
		// Screen mode 0 is set directly, without the checks of the back button.
		CALVILIO_GameView.setScreenMode(0);
	}    
	
	//game over player create
	public void Canvas_GameOver_CreatePlayer(playerInfo player,int index)
	{
		// Each row is parented under this list panel.
		Transform parentPanel = transform.Find("MasterObj").transform.Find ("playerscorelist_Gameover").transform;
		
		// Resources.Load needs this path under a Resources folder; the as cast gives null if the
		// loaded asset is not a GameObject.
		playerScoreEntryPrefab_GOver = Instantiate(Resources.Load("MP_CanvasPrefabs/playerscoreentry_gameover")) as GameObject;

		// Stays inactive while it is being set up.
		playerScoreEntryPrefab_GOver.SetActive (false);
		playerScoreEntryPrefab_GOver.transform.SetParent (parentPanel);
		 // The index becomes the row's name so the lookups below can find it under the panel.
		 playerScoreEntryPrefab_GOver.name =string.Empty+index;

		playerScoreEntryPrefab_GOver.transform.localScale = new Vector3(1,1,1);

		RectTransform movingObjectRectTransform = playerScoreEntryPrefab_GOver.GetComponent<RectTransform>();

		// Transform.Find returns the first child with this name, which is the new row unless an
		// earlier child already has that name. Its offsetMin.x is kept and its y is set to 0.
		movingObjectRectTransform.offsetMin =new Vector2( transform.Find("MasterObj").transform.Find ("playerscorelist_Gameover").transform.Find(string.Empty+playerScoreEntryPrefab_GOver.name).GetComponent<RectTransform> ().offsetMin.x,0);

		
		RectTransform movingObject2RectTransform = playerScoreEntryPrefab_GOver.GetComponent<RectTransform>();
		
		// The found row's offsetMax.y becomes the new offsetMax.x, and y becomes 0.
		movingObject2RectTransform.offsetMax = new Vector2(transform.Find("MasterObj").transform.Find ("playerscorelist_Gameover").transform.Find(string.Empty+playerScoreEntryPrefab_GOver.name).GetComponent<RectTransform> ().offsetMax.y,0);


		// Width over height picks row height and gap. 1080x1920 gives 0.5625, so 32 and 34.
		// 768x1024 gives 0.75, so 30 and 32. 1920x1080 gives 1.78, so 28 and 30. Both values are
		// stored on the shared manager, not on the row.
		float fRatio =((float)Screen.width / (float)Screen.height );
		
		if(fRatio <= 0.66f)
		{
			CALVILIO_GameView.pMultiplayerManager.fSizeDeltaY =  32f ;
			CALVILIO_GameView.pMultiplayerManager.fGameOverGapVal=34.0f;
		}	     
		else if(fRatio <= 0.75f )
		{
			CALVILIO_GameView.pMultiplayerManager.fSizeDeltaY =  30f ;
			CALVILIO_GameView.pMultiplayerManager.fGameOverGapVal=32.0f;
		}
		else
		{
			CALVILIO_GameView.pMultiplayerManager.fSizeDeltaY =  28f ;
			CALVILIO_GameView.pMultiplayerManager.fGameOverGapVal=30.0f;
		}
		
		playerScoreEntryPrefab_GOver.GetComponent<RectTransform> ().sizeDelta = new Vector2(0.0F,CALVILIO_GameView.pMultiplayerManager.fSizeDeltaY);
		
		// SetParent keeps the world position by default, so the local position is reset to the
		// panel's origin here.
		playerScoreEntryPrefab_GOver.GetComponent<RectTransform> ().localPosition = new Vector3(0,0,0);

				
		// These values are replaced with "0" below for a player who is no longer playing.
		playerScoreEntryPrefab_GOver.transform.Find ("coin_count").GetComponent<TextMeshProUGUI>().text =  player.coinCount.ToString();
		playerScoreEntryPrefab_GOver.transform.Find ("Points").GetComponent<TextMeshProUGUI>().text =  player.reward_Points.ToString();
		
		// The local player's row shows str_YouName instead of the player's own name.
		if(player.isLocalPlayer)
			playerScoreEntryPrefab_GOver.transform.Find ("PlayerName").GetComponent<Text>().text = CALVILIO_Constants.str_YouName;
		else
			playerScoreEntryPrefab_GOver.transform.Find ("PlayerName").GetComponent<Text>().text = player.name;
		
		if(player.isLocalPlayer)
		{
			playerScoreEntryPrefab_GOver.transform.Find ("PlayerName").GetComponent<Text>().color = CALVILIO_GameView.pMultiplayerManager.Col_MeColor;
			playerScoreEntryPrefab_GOver.transform.Find ("Position").GetComponent<TextMeshProUGUI>().color = CALVILIO_GameView.pMultiplayerManager.Col_MeColor;
			playerScoreEntryPrefab_GOver.transform.Find ("Status").GetComponent<Text>().color = CALVILIO_GameView.pMultiplayerManager.Col_MeColor;
			playerScoreEntryPrefab_GOver.transform.Find ("coin_count").GetComponent<TextMeshProUGUI>().color = CALVILIO_GameView.pMultiplayerManager.Col_MeColor;
			playerScoreEntryPrefab_GOver.transform.Find ("Score").GetComponent<TextMeshProUGUI>().color = CALVILIO_GameView.pMultiplayerManager.Col_MeColor;
			
			// Both branches set Bold, so the local name is bold whatever nPlayerRank is.
			if(player.nPlayerRank == 1)
			{
				playerScoreEntryPrefab_GOver.transform.transform.Find ("PlayerName").GetComponent<Text>().fontStyle = FontStyle.Bold; 
			}
			else
			{
				playerScoreEntryPrefab_GOver.transform.transform.Find ("PlayerName").GetComponent<Text>().fontStyle = FontStyle.Bold; 
			}
		}
		else
		{
			// Other players get the default colour and a Normal name style, set explicitly on each
			// new row.
			playerScoreEntryPrefab_GOver.transform.Find ("PlayerName").GetComponent<Text>().color = CALVILIO_GameView.pMultiplayerManager.Col_DefaulrColor;
			playerScoreEntryPrefab_GOver.transform.Find ("Position").GetComponent<TextMeshProUGUI>().color = CALVILIO_GameView.pMultiplayerManager.Col_DefaulrColor;
			playerScoreEntryPrefab_GOver.transform.Find ("Status").GetComponent<Text>().color = CALVILIO_GameView.pMultiplayerManager.Col_DefaulrColor;
			playerScoreEntryPrefab_GOver.transform.Find ("coin_count").GetComponent<TextMeshProUGUI>().color = CALVILIO_GameView.pMultiplayerManager.Col_DefaulrColor;
			playerScoreEntryPrefab_GOver.transform.Find ("Score").GetComponent<TextMeshProUGUI>().color = CALVILIO_GameView.pMultiplayerManager.Col_DefaulrColor;
			playerScoreEntryPrefab_GOver.transform.transform.Find ("PlayerName").GetComponent<Text>().fontStyle = FontStyle.Normal;
		}
		
		// Three row states. A finished player gets rank, blank status and score. A player still
		// playing gets rank, the Playing status and score. Any player not playing gets "#", zero
		// coins and points, and the MP_Left text in the score column.
		if(player.bIsPlaying == true && player.bIsGameCompleted == true)
		{
			playerScoreEntryPrefab_GOver.transform.Find ("Position").GetComponent<TextMeshProUGUI>().text =  player.playerGroupRank.ToString(); 
			playerScoreEntryPrefab_GOver.transform.Find ("Status").GetComponent<Text>().text =  string.Empty;            
			playerScoreEntryPrefab_GOver.transform.Find ("Score").GetComponent<TextMeshProUGUI>().text = player.score.ToString(); 

		}
		else if(player.bIsPlaying == true && player.bIsGameCompleted == false)
		{
			playerScoreEntryPrefab_GOver.transform.Find ("Position").GetComponent<TextMeshProUGUI>().text =  player.playerGroupRank.ToString();  
			playerScoreEntryPrefab_GOver.transform.Find ("Status").GetComponent<Text>().text =  CALVILIO_Constants.Playing; 
			playerScoreEntryPrefab_GOver.transform.Find ("Score").GetComponent<TextMeshProUGUI>().text =  player.score.ToString(); 

		}
		else
		{
			playerScoreEntryPrefab_GOver.transform.Find ("Status").GetComponent<Text>().text = string.Empty;
			playerScoreEntryPrefab_GOver.transform.Find ("Points").GetComponent<TextMeshProUGUI>().text = "0";
			playerScoreEntryPrefab_GOver.transform.Find ("coin_count").GetComponent<TextMeshProUGUI>().text = "0";
			playerScoreEntryPrefab_GOver.transform.Find ("Position").GetComponent<TextMeshProUGUI>().text = "#";
			playerScoreEntryPrefab_GOver.transform.Find ("Score").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.MP_Left;
		}

		// The row is left inactive; this method never shows it.
		playerScoreEntryPrefab_GOver.SetActive (false);
	}

	/// <summary>
	/// Escape calls this with sound off, while the button keeps the default click sound. The alert
	/// slides out, and CloseAlertAfterTime deactivates it one second later.
	/// </summary>
	public void setNotEnough_Later(bool sound = true)
	{
		if(sound)
		{
			CALVILIO_GameView.pHero.playSound(6, 1.0f, false);
		}
		
		pNotEnoughAlert.GetComponent<Animation>().Play("AlertDisappearToRight");
		Invoke("CloseAlertAfterTime", 1.0f);
	}

	/// <summary>
	/// Invoke targets this component's own method, so only the not-enough-coins alert is hidden.
	/// </summary>
	public void CloseAlertAfterTime()
	{
		pNotEnoughAlert.SetActive(false);
	}	


}
