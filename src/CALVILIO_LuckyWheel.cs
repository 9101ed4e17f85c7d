/*
 * Drives a touch-controlled prize wheel. Dragging rotates it, the release speed decides whether it
 * spins freely, and when it stops, the prize under the pointer is added to the player's lives,
 * coins or keys. Update reads touches, passes them to handleTouch and refreshes the counters,
 * labels and hand hint. wheelRotationSpdDataSel advances the state machine in nWheelRotationState,
 * slows the spin and picks the prize from three parallel ten-entry arrays. States 2 to 5 block new
 * touches until the wheel returns to 0. The canvas, alert and collection-animation references are
 * static, so Awake must run before the static helpers are used.
 */
using UnityEngine;
using UnityEngine.UI;

// Each wheel position has corresponding time limit count and value.
public class CALVILIO_LuckyWheel : MonoBehaviour
{
	// Wheel rotational postion between 0 degree and 360 degree.
	private float fWheel_RotationalAngle;
	// negative for counter clockwise, positive for clockwise rotation.
	private float fWheel_Speed;
	/// <summary>
	/// Screen point where the current touch began; handleTouch measures the release distance from
	/// here, not from the last move.
	/// </summary>
	private float downTouchPosX, downTouchPosY;
	/// <summary>
	/// Previous Moved position; each Moved event turns the wheel by the angle between this point
	/// and the new one.
	/// </summary>
	private float moveTouchPosX, moveTouchPosY;
	private float diffPosX, diffPosY;
	private float downTime, upTime, diffTime;
	/// <summary>
	/// Label of the prize under the pointer, rewritten whenever wheelRotationSpdDataSel runs and
	/// shown in RewardTxt by Update.
	/// </summary>
	public string LuckyOfffer; // wheel current value string.
	public string LuckyState;
	public int nWheelRotationState;
	//		0 = wheel stop mode,
	//		1 = Touch moving , change the wheel position.
	//		2 = swipning direction is opposite from wheel direction - Wrong Direction, after couple second wheel stop.
	//		3 = User is turning wheel too slow, min wheel speed, after couple second wheel stop.
	//		4 = wheel rotation fast mode after touch release.
	//		5 = wheel slow mode after fast mode how min speed.
	private bool bReverse;
	/// <summary>
	/// Touch area in scaled screen coordinates with the origin at the top, built in _InititalSetup;
	/// touches outside it are ignored.
	/// </summary>
	private Rect viewRect;
	public bool bHandAnim;
	public float fHandAnimtime;
	public bool bNoSpinAlert;

	// All wheel available items rotation positions
	private int[] WHEEL_ANGLE = new int[10] {60,90,105,150,180,255,270,300,345,360};
	// All wheel available items values strings.
	private string[] value_str = new string[10];
	// All wheel available items values counts.
	private int[] value = new int[10] {1,1000,1,500,3,250,5,2000,2,5000};
	/// <summary>
	/// Index of the segment last under the pointer; a tick sound plays only when the index changes.
	/// </summary>
	private int nSoundIndx;
	private Text CoinTxt;
	private Text KeyTxt;
	private Text LifeTxt;
	private Text RewardTxt;
	private Text SpinTime;
	private Text SpinCnt;
	private Text WrongDirection;
	private GameObject HandTapAnim;
	/// <summary>
	/// Static, so every instance shares the canvas found by the most recent Awake.
	/// </summary>
	private static GameObject CanvasObj;
	public static GameObject NotEnoughAlert;
	private static Animation notEnoughAlertAnim;
	private Vector2 pTouchPositon;
	private TouchPhase pTouchPhase;
	private static CALVILIO_CollectionAnim pLuckyWheelAnim;
	private RectTransform arrowRect, heartRect, keyRect, coinRect;
	public static bool cameFromShop;
	public Sprite HomeImg, BackImg;


	public void Awake()
	{
		// Each Find path must exist under this object; a missing child makes the chained call
		// throw.
		CanvasObj = transform.Find("LuckyWheelCanvas").gameObject;
		LifeTxt = CanvasObj.transform.Find("BottomBg").transform.Find("HeartBg").transform.Find ("LifeCnt").GetComponent<Text>();
		KeyTxt = CanvasObj.transform.Find("BottomBg").transform.Find("KeyBg").transform.Find("KeyCnt").GetComponent<Text>(); 
		CoinTxt = CanvasObj.transform.Find("BottomBg").transform.Find("CoinBg").transform.Find("CoinCnt").GetComponent<Text>();
		RewardTxt = CanvasObj.transform.Find("RewardInSpin").GetComponent<Text>();
		SpinTime = CanvasObj.transform.Find("MoreSpinLW").transform.Find ("NextSpinTime").GetComponent<Text> ();
		SpinCnt = CanvasObj.transform.Find("MoreSpinLW").transform.Find ("SpinCnt").GetComponent<Text> ();
		WrongDirection = CanvasObj.transform.Find("WrongDirection").GetComponent<Text>();
		NotEnoughAlert = CanvasObj.transform.Find("NotEnoughAlert").gameObject;
		NotEnoughAlert.SetActive (false);
		notEnoughAlertAnim = NotEnoughAlert.transform.GetComponent<Animation>();
		HandTapAnim = CanvasObj.transform.Find("HandTapAnim").gameObject;
		HandTapAnim.SetActive(false);
		pLuckyWheelAnim = GetComponent <CALVILIO_CollectionAnim>();
		heartRect = CanvasObj.transform.Find("BottomBg").transform.Find("HeartBg").transform.Find ("LifeImg").GetComponent<RectTransform> ();
		keyRect = CanvasObj.transform.Find("BottomBg").transform.Find("KeyBg").transform.Find ("KeyImg").GetComponent<RectTransform> ();
		coinRect = CanvasObj.transform.Find("BottomBg").transform.Find("CoinBg").transform.Find ("CoinImg").GetComponent<RectTransform> ();
		arrowRect = CanvasObj.transform.Find ("ArrowPos").GetComponent<RectTransform> ();

		cameFromShop = false;
	}

	void OnDisable()
	{
		
		// Cancels a pending HS_closeAlertAfterTime that HS_CloseNotEnoughAlert may have queued.
		CancelInvoke ();
		if(pLuckyWheelAnim != null)
		{
			pLuckyWheelAnim.HideCanvas ();
		}
		NotEnoughAlert.SetActive (false);
		cameFromShop = false;
	}

	void OnEnable()
	{
		// Skips the whole refresh until the hero and its life calculator exist.
		if(CALVILIO_GameView.pHero == null || CALVILIO_GameView.pHero.pCalviLio_LifeCalc == null)
			return;

		if(CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.activeInHierarchy)
			CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.SetActive(false);

		// While opened from the pause menu, the corner button shows the back image, and Escape and
		// HS_HomeBtn return to the pause screen.
		if(CALVILIO_Hero.bPauseButton)
		{
			CanvasObj.transform.Find("LuckyWheelHome").GetComponent<Image>().sprite = BackImg;
		}
		else
		{
			CanvasObj.transform.Find("LuckyWheelHome").GetComponent<Image>().sprite = HomeImg;
		}

		if(pLuckyWheelAnim != null)
		{
			pLuckyWheelAnim.HideCanvas ();
		}
		CancelInvoke ();

		NotEnoughAlert.transform.Find ("Heading").GetComponent<Text> ().text = CALVILIO_Constants.SpinsAvailable + " : 0";
		NotEnoughAlert.transform.Find ("Description").GetComponent<Text> ().text = CALVILIO_Constants.GetMore + "?";
		NotEnoughAlert.transform.Find ("LaterBtn").GetComponentInChildren<Text> ().text = CALVILIO_Constants.Later;
		NotEnoughAlert.transform.Find ("StoreBtn").GetComponentInChildren<Text> ().text = CALVILIO_Constants.StoreLableName;

		// Restores the stored angle so the wheel reappears where it last stopped.
		transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, fWheel_RotationalAngle);
		LifeTxt.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();
		KeyTxt.text = CALVILIO_Constants.nTotKeysCount.ToString();
		CoinTxt.text = CALVILIO_Constants.nTotNoOfCoins.ToString();

		// With no spins left, the countdown until the next spin replaces the spin count.
		if(CALVILIO_GameView.pHero.nLuckyWheel_SpinCount <= 0)
		{
			SpinTime.text = CALVILIO_GameView.pHero.getRemainingTimeFr_Spin_Adding ();
			SpinCnt.enabled=false;
			SpinTime.enabled=true;
		}
		else
		{
			SpinCnt.text = CALVILIO_GameView.pHero.nLuckyWheel_SpinCount.ToString();
			SpinCnt.enabled=true;
			SpinTime.enabled=false;
		}

		RewardTxt.text = CALVILIO_GameView.pLuckyWheel.LuckyOfffer;
		// The hand hint shows only when the wheel is idle, no alert is open and at least one spin
		// remains; otherwise it is hidden.
		if (bHandAnim && !HandTapAnim.activeInHierarchy && !NotEnoughAlert.activeInHierarchy && CALVILIO_GameView.pHero.nLuckyWheel_SpinCount > 0) {
			HandTapAnim.SetActive (true);
		} else if ((!bHandAnim && HandTapAnim.activeInHierarchy) || (HandTapAnim.activeInHierarchy && CALVILIO_GameView.pHero.nLuckyWheel_SpinCount <= 0)) {
			HandTapAnim.SetActive (false);
		}
		if(CALVILIO_GameView.pLuckyWheel.nWheelRotationState == 2 || CALVILIO_GameView.pLuckyWheel.nWheelRotationState == 3)
		{
			WrongDirection.text = CALVILIO_GameView.pLuckyWheel.LuckyState;
			WrongDirection.enabled=true;
		}
		else
		{
			WrongDirection.enabled=false;
		}
		NotEnoughAlert.SetActive(false);
	}

	public void _InititalSetup ()
	{
		// Puts the wheel at angle 0 and speed 0 in stop mode 0.
		fWheel_RotationalAngle = fWheel_Speed = 0.0f;
		bReverse = false;
		nWheelRotationState = 0;
		// Scales a fixed 275 by 235 region with its corner at (30, 150) to the current screen.
		viewRect = new Rect (CALVILIO_UIcommonFunc.ScaleX (30.0f), CALVILIO_UIcommonFunc.ScaleY (150.0f), CALVILIO_UIcommonFunc.ScaleX (275.0f), CALVILIO_UIcommonFunc.ScaleY (235.0f));
		if (CALVILIO_GameView.pHero.nLuckyWheel_SpinCount > 0) {
			bHandAnim = true;
		}
		fHandAnimtime = 0.0f;
		nSoundIndx = 0;
		// Passing false stops the shared audio source and sets its loop, volume and position.
		playSoud(false);
		// Each label must match the count at the same index in value and the segment at the same
		// index in WHEEL_ANGLE.
		value_str [0] = "1 " + CALVILIO_Constants.Life; //"1 Life";
		value_str [1] = "1000 " + CALVILIO_Constants.Coins; //"1000 Coins";
		value_str [2] = "1 " + CALVILIO_Constants.Keys;//"1 Key";
		value_str [3] = "500 " + CALVILIO_Constants.Coins;//"500 Coins";
		value_str [4] = "3 " + CALVILIO_Constants.Lives; //"3 Lives";
		value_str [5] = "250 " + CALVILIO_Constants.Coins;//"250 Coins";
		value_str [6] = "5 " + CALVILIO_Constants.Lives; //"5 Lives";
		value_str [7] = "2000 " + CALVILIO_Constants.Coins; //"2000 Coins";
		value_str [8] = "2 " + CALVILIO_Constants.Lives;//"2 Lives";
		value_str [9] = "5000 " + CALVILIO_Constants.Coins;//"5000 Coins";
	}

	public void draw_LuckyWheel()
	{
		transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, fWheel_RotationalAngle);
	}

	//Call once in game loop, this is tpuch screen user interaction event.
	void Update ()
	{
		if(!CanvasObj.activeInHierarchy)
			return;

		foreach (Touch touch in Input.touches)
		{
			pTouchPositon = touch.position;
			pTouchPhase = touch.phase;
			float PosX = pTouchPositon.x;
			// Touch y is flipped so the origin is at the top, matching viewRect and the 240 centre
			// used in handleTouch.
			float PosY = Screen.height - pTouchPositon.y;
			CALVILIO_GameView.pLuckyWheel.handleTouch (PosX, PosY, pTouchPhase);
		}

		if (bHandAnim && !HandTapAnim.activeInHierarchy && !NotEnoughAlert.activeInHierarchy && CALVILIO_GameView.pHero.nLuckyWheel_SpinCount > 0) 
		{
			HandTapAnim.SetActive (true);
		} 
		else if ((!bHandAnim && HandTapAnim.activeInHierarchy)|| (HandTapAnim.activeInHierarchy && CALVILIO_GameView.pHero.nLuckyWheel_SpinCount <= 0))
		{
			HandTapAnim.SetActive (false);
		}

		// Escape closes the topmost thing in this order: the alert, then a return to pause, shop
		// or home; it is ignored while the achievement alert is open.
		if(Input.GetKeyUp(KeyCode.Escape) && !CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy)
	 	{
			if(NotEnoughAlert.activeInHierarchy)
			{
				HS_CloseNotEnoughAlert(false);
			}
			else if(CALVILIO_Hero.bPauseButton)
			{
				HS_GameScreen();
			}
			else if(cameFromShop)
			{
				HS_ShopBack(false);
			}
			else if(CanvasObj.activeInHierarchy)
			{
				HS_HomeBtn(false);
			}
		}

		transform.rotation = Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, fWheel_RotationalAngle);
		LifeTxt.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();
		KeyTxt.text = CALVILIO_Constants.nTotKeysCount.ToString();
		CoinTxt.text = CALVILIO_Constants.nTotNoOfCoins.ToString();

		if(CALVILIO_GameView.pHero.nLuckyWheel_SpinCount <= 0)
		{
			SpinTime.text = CALVILIO_GameView.pHero.getRemainingTimeFr_Spin_Adding ();
			SpinCnt.enabled=false;
			SpinTime.enabled=true;
		}
		else
		{
			// If spins have become available while the no-spin alert is open, the alert slides
			// away once its animation has stopped.
			if(NotEnoughAlert.activeInHierarchy && !notEnoughAlertAnim.isPlaying)
				HS_CloseNotEnoughAlert(false);
			SpinCnt.text = CALVILIO_GameView.pHero.nLuckyWheel_SpinCount.ToString();
			SpinCnt.enabled=true;
			SpinTime.enabled=false;
		}

		RewardTxt.text = CALVILIO_GameView.pLuckyWheel.LuckyOfffer;
		if (bHandAnim && !HandTapAnim.activeInHierarchy && !NotEnoughAlert.activeInHierarchy && CALVILIO_GameView.pHero.nLuckyWheel_SpinCount > 0) {
			HandTapAnim.SetActive (true);
		} else if ((!bHandAnim && HandTapAnim.activeInHierarchy) || (HandTapAnim.activeInHierarchy && CALVILIO_GameView.pHero.nLuckyWheel_SpinCount <= 0)) {
			HandTapAnim.SetActive (false);
		}
		// States 2 and 3 show the wrong-direction or too-slow message; other states hide it.
		if((CALVILIO_GameView.pLuckyWheel.nWheelRotationState == 2 ) || (CALVILIO_GameView.pLuckyWheel.nWheelRotationState == 3))
		{
			if(CALVILIO_GameView.pLuckyWheel.nWheelRotationState == 2)
				WrongDirection.text = CALVILIO_Constants.WrongDirection;
			else
				WrongDirection.text = CALVILIO_Constants.Slow;
			WrongDirection.enabled=true;
		}
		else
		{
			WrongDirection.enabled=false;
		}

	}

	//Lucky wheel rotation position modification modification and wheel items array element index selection.
	public void wheelRotationSpdDataSel()
	{

		// Speed is added to the angle as degrees per call, unscaled; only the decay uses the frame
		// time.
		float _dt = Time.deltaTime * 1.0f;
		int lv = nWheelRotationState;
		switch (lv) {
		case 2:
			// Each call removes 0.75 times the frame time of the reverse speed. From -3 at 60 fps
			// it shrinks by about 1.2 percent per frame and stops after roughly 90 frames, when it
			// rises above -1.
			fWheel_Speed -= ((fWheel_Speed) * _dt * 0.75f);
			LuckyState = CALVILIO_Constants.WrongDirection;
			WrongDirection.text = CALVILIO_GameView.pLuckyWheel.LuckyState;
			if (fWheel_Speed > -1.0f) {
				fWheel_Speed = 0;
				nWheelRotationState = 0;
				bHandAnim = true;
				fHandAnimtime = 0.0f;
			}
			fWheel_RotationalAngle += fWheel_Speed;
			break;
		case 3:
			// The slow spin starts at 3 and decays about 1 percent per frame at 60 fps. It stops
			// below 0.07 after roughly six seconds.
			fWheel_Speed -= ((fWheel_Speed) * _dt * 0.65f);
			LuckyState = CALVILIO_Constants.Slow;
			WrongDirection.text = CALVILIO_GameView.pLuckyWheel.LuckyState;
			if (fWheel_Speed < 0.07f) {
				fWheel_Speed = 0;
				nWheelRotationState = 0;
				bHandAnim = true;
				fHandAnimtime = 0.0f;
			}
			fWheel_RotationalAngle += fWheel_Speed;
			break;
		case 4:
			WrongDirection.text = string.Empty;
			// Fast spin decay. A speed of 20 at a 0.016 s frame drops to 19.888, so a 19 to 23
			// start coasts for many seconds before falling below 0.07.
			fWheel_Speed -= ((fWheel_Speed) * _dt * 0.35f);
			if (fWheel_Speed < 0.07f) {
				fWheel_Speed = 0;
				// Speed is now 0, so the next call's state 5 pays out at the final resting angle.
				nWheelRotationState = 5;
			}
			fWheel_RotationalAngle += fWheel_Speed;
			break;
		case 5:
			WrongDirection.text = string.Empty;
			nWheelRotationState = 0;
			bHandAnim = true;
			fHandAnimtime = 0.0f;
			// Only state 5 pays a prize, so a spin that ends in state 2 or 3 awards nothing.
			LuckyItems_AddingAnimationSelModified ();
			break;
		}

		//Even if when wheel rotation angle goes above 360, we subtact with 360 to make it look rotating in a circle.
		if(fWheel_RotationalAngle > 360)
			fWheel_RotationalAngle -= 360f;
		// A negative angle is set to 360, not wrapped; the next step subtracts from 360.
		if(fWheel_RotationalAngle < 0)
			fWheel_RotationalAngle = 360f;

		// To select which wheel item is in wheel angle.
		int wheelAngle = (int)(fWheel_RotationalAngle + 2.25f);
		// The chosen segment is the first WHEEL_ANGLE entry at or above the rounded angle, with
		// 2.25 degrees added. For example, 100 becomes 102, the first match is 105 at index 2, and
		// the result is "1 Key". wheelAngle % 360 never exceeds 359 and the last entry is 360, so
		// some entry always matches.
		int n = 0; int wheelVal = 0;
		for (int i = 0; i < WHEEL_ANGLE.Length; i++) {
			wheelVal = WHEEL_ANGLE[i];
			if (wheelVal >= wheelAngle % 360) {
				n = i;
				// Adding 2.25 can push the angle past 360 so that the modulo gives about 0, which
				// would pick index 0; this range is forced to index 9 instead.
				if(fWheel_RotationalAngle >= 357.6f && fWheel_RotationalAngle <= 359f)
				{
					LuckyOfffer = value_str [9];
				}
				else
					LuckyOfffer = value_str[n];
				// A tick plays each time the pointer crosses into a new segment.
				if(n != nSoundIndx)
					playSoud(true);
				nSoundIndx = n;
				break;
			}
		}
	}

	//This function handle the touch done in Lucky wheel screeen and add fling speed to wheel.
	//fWheel_Speed result is kept in constant fing accross slow down computation.which will end at the wheel item corresponding 
	public void handleTouch(float TouchX, float TouchY, TouchPhase touchPhase)
	{
		// While the no-spin alert is open, every touch is swallowed and the hand hint stays
		// hidden.
		if(NotEnoughAlert.activeInHierarchy)
		{
			HandTapAnim.SetActive(false);
			return;
		}

		// During automatic motion or payout the wheel cannot be grabbed.
		if(nWheelRotationState == 4 || nWheelRotationState == 2 || nWheelRotationState == 3 || nWheelRotationState == 5)
		{
			return;
		}
		if ((TouchX >= viewRect.x) && (TouchX <= viewRect.x + viewRect.width) && (TouchY >= viewRect.y) && (TouchY <= viewRect.y + viewRect.height))
		{
			// A touch in the wheel area with no spins left opens the alert instead of turning the
			// wheel.
			if (CALVILIO_GameView.pHero.nLuckyWheel_SpinCount <= 0 && !NotEnoughAlert.activeInHierarchy) 
			{
				if(!NotEnoughAlert.activeInHierarchy)
				{
					HandTapAnim.SetActive(false);
					NotEnoughAlert.SetActive(true);
				}
					CALVILIO_GameView.pAnim_NoSpin.resetAllValues();
			} 
			else
			{
				if (touchPhase == TouchPhase.Began)
				{
					downTouchPosX = TouchX;
					downTouchPosY = TouchY;
					downTime = Time.time;
					moveTouchPosX = downTouchPosX;
					moveTouchPosY = downTouchPosY;
					nWheelRotationState = 0;
					bHandAnim = false;
				}
				if (touchPhase == TouchPhase.Moved)
				{
					float cNewPosX = TouchX;
					float cNewPosY = TouchY;
					// Angles are measured around the fixed point (160, 240), so the wheel turns by
					// the angle swept around that point, not by the straight-line drag.
					float fcOldRadian = (float)Mathf.Atan2(moveTouchPosY - 240.0f, moveTouchPosX - 160.0f);
					float fcNewRadian = (float)Mathf.Atan2(cNewPosY - 240.0f, cNewPosX - 160.0f);
					moveTouchPosX = cNewPosX;
					moveTouchPosY = cNewPosY;
					fcNewRadian = fcNewRadian - fcOldRadian;
					// Converts the radian difference to degrees. The result is both this frame's
					// rotation and the stored speed, and its sign sets the direction.
					fWheel_Speed = 57.29578f*fcNewRadian;

					nWheelRotationState = 1;
					bHandAnim = false;
					bReverse = false;
					if(fWheel_Speed < 0)
					{
						// bReverse keeps its value from the last Moved event until the next one,
						// and the release uses it.
						bReverse = true;
					}
	
					fWheel_RotationalAngle += fWheel_Speed;
				}
				if (touchPhase == TouchPhase.Ended)
				{
					// Release speed is the straight-line distance from the touch-down point
					// divided by the hold time, in pixels per second.
					float fvelocity = Mathf.Sqrt((TouchX - downTouchPosX) * (TouchX - downTouchPosX) + (TouchY - downTouchPosY) * (TouchY - downTouchPosY));
					upTime = Time.time;
					diffTime = upTime - downTime;
					if (diffTime <= 0)
						diffTime = 1;
					fWheel_Speed = (fvelocity / diffTime);
	
					if(bReverse)
					{
						// Any backward drag ends in a short reverse coast, and no spin is used.
						nWheelRotationState = 2;
						fWheel_Speed = -3.0f;
					}
					else if(fWheel_Speed < 800.0f)
					{
						fWheel_Speed = 3.0f;
						nWheelRotationState = 3;
					}
					else
					{
						nWheelRotationState = 4;
						fWheel_Speed = 18.0f +  Random.Range(1.0f,5.0f);
						// Only a valid fast spin uses a spin.
						CALVILIO_GameView.pHero.decrease_LuckyWheel_SpinCount(1);
					}
					if(nWheelRotationState == 0)
					{
						bHandAnim = true;
						fHandAnimtime = 0.0f;
					}
				}
			}
		}
	}
	
	public void drawHandAnim()
	{
		//hand giving tap fingen drawintg position and gesture drawing coordinates preparration.
		if(bHandAnim)
		{
			// The hint loops every 2.5 seconds: 0.4 per second, reset to 0 at 1.
			fHandAnimtime += Time.deltaTime * 0.4f;
			if(fHandAnimtime >= 1.0f)
			{
				fHandAnimtime = 0;
			}
			// Moves the hint along a Bezier curve through three scaled points, using fHandAnimtime
			// as the curve parameter.
			Vector2 p1 = CALVILIO_EaseFunction.getBezierCurve(new Vector2(CALVILIO_UIcommonFunc.ScaleX(240.0f), CALVILIO_UIcommonFunc.ScaleY(215.0f)), new Vector2(CALVILIO_UIcommonFunc.ScaleX(260.0f), CALVILIO_UIcommonFunc.ScaleY(268.0f)), new Vector2(CALVILIO_UIcommonFunc.ScaleX(185.0f), CALVILIO_UIcommonFunc.ScaleY(300.0f)), fHandAnimtime);
			// Unity GUI drawing only works inside an OnGUI call. The texture rectangle takes the
			// quarter of the image's width that starts halfway across.
			GUI.DrawTextureWithTexCoords(new Rect(p1.x, p1.y, CALVILIO_UIcommonFunc.ScaleX(55.0f), CALVILIO_UIcommonFunc.ScaleY(55.0f)), CALVILIO_GameView.pCalvilio_Textures.GetTexture(CALVILIO_Constants._HandTap), new Rect(0.50f, 0.000f, 0.25f, 1.0f));
		}
	}

	// after wheel finished rotating , we add selected value items in the lucky wheel array - life , coins and keys are added in play value.!
	public void LuckyItems_AddingAnimationSelModified()
	{
		//as value select function we need to call, so we recalculate the wheel selected item again , and store it in LuckyOfffer global variable.
		int wheelAngle = (int)(fWheel_RotationalAngle + 2.25f);
		int tmpindx = 0; int wheelVal = 0;
		for (tmpindx = 0; tmpindx < WHEEL_ANGLE.Length; tmpindx++) 
		{
			wheelVal = WHEEL_ANGLE[tmpindx];
			if (wheelVal >= wheelAngle % 360) {
				if(fWheel_RotationalAngle >= 357.6f && fWheel_RotationalAngle <= 359f)
				{
					tmpindx = 9;
					LuckyOfffer = value_str [9];
				}
				else
					LuckyOfffer = value_str[tmpindx];
				break;
			}
		}

		//setting up play to play spinning collectables image script values.
		CALVILIO_GameView.pHero.fBezierGroupAnimTime = 0;
		// Clears earlier bezier groups so the payout animation starts fresh.
		CALVILIO_GameView.pHero.pBezierAnimation_Group.Clear ();
		Vector3 startNodePos, controlNodePos, endNodePos;
		Sprite pSprite;
		//Selecting key image.
		if (tmpindx == 2)
		{
			pSprite = CALVILIO_GameView.pHero.Key_Img;
			startNodePos = arrowRect.transform.position;
			endNodePos = keyRect.transform.position;
			controlNodePos = new Vector2 (endNodePos.x, endNodePos.y);
			// Ten 40 by 40 sprites fly from the arrow to the matching counter icon; for keys the
			// control point is the end point itself.
			pLuckyWheelAnim.SetCanvas_CollectionAnimData (startNodePos, controlNodePos, endNodePos, 1f, 0.2f, pSprite, 40f, 40f, 10, 0);
		}
		//Selecting life image
		if (tmpindx == 0 || tmpindx == 4 || tmpindx == 6 || tmpindx == 8)
		{
			pSprite = CALVILIO_GameView.pHero.Life_Img;
			startNodePos = arrowRect.transform.position;
			endNodePos = heartRect.transform.position;
			controlNodePos = new Vector2(endNodePos.x - 10, endNodePos.y + 100);
			pLuckyWheelAnim.SetCanvas_CollectionAnimData(startNodePos, controlNodePos, endNodePos, 1f, 0.2f, pSprite, 40f, 40f, 10, 0);
		}
		//Selecting coin image
		if (tmpindx == 1 || tmpindx == 3 || tmpindx == 5 || tmpindx == 7 || tmpindx == 9)
		{
			pSprite = CALVILIO_GameView.pHero.Coin_Img;
			startNodePos = arrowRect.transform.position;
			endNodePos = coinRect.transform.position;
			controlNodePos = new Vector2(endNodePos.x + 10, endNodePos.y + 100);
			pLuckyWheelAnim.SetCanvas_CollectionAnimData(startNodePos, controlNodePos, endNodePos, 1f, 0.2f, pSprite, 40f, 40f, 10, 0);
		}

		//addint the value with state count.
		if(tmpindx == 0 || tmpindx == 4 || tmpindx == 6 || tmpindx == 8)
		{
			CALVILIO_GameView.pHero.pCalviLio_LifeCalc.forceAddLifeCount(value[tmpindx]);
		}
		else if(tmpindx == 1 || tmpindx == 3 || tmpindx == 5 || tmpindx == 7 || tmpindx == 9)
		{
			CALVILIO_Constants.nTotNoOfCoins += value[tmpindx];
			// Coins and keys are saved right away through the preference store; lives go through
			// the life calculator.
			CALVILIO_Preference.getInstance ()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
		}
		else if(tmpindx == 2)
		{
			CALVILIO_Constants.nTotKeysCount += value[tmpindx];
			CALVILIO_Preference.getInstance ()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
		}
	}

	// Play sound when needed.
	private void playSoud(bool flag)
	{
		// The sound plays only when flag is true and nSound is 0. Otherwise, including a true flag
		// with sound off, the shared source is stopped.
		if(flag && (CALVILIO_GameView.pHero.nSound == 0))
		{
			CALVILIO_GameView.pHero._AudioSource2.PlayOneShot (CALVILIO_GameView.pHero._AudioClips [38]);
		}
		else
		{
			if (CALVILIO_GameView.pHero._AudioSource2 != null) {
				CALVILIO_GameView.pHero._AudioSource2.transform.position = this.transform.position;
				CALVILIO_GameView.pHero._AudioSource2.loop = false;
				CALVILIO_GameView.pHero._AudioSource2.volume = 1.5f;
				CALVILIO_GameView.pHero._AudioSource2.Stop ();
			}
		}
	}

	//coins and key alert action methods
	public void SpinCountBtn()
	{
		// When not opened from pause, the wheel is first torn down through
		// LuckyWheel_Setup(false), then the shop's first tab opens at a fixed scroll.
		if(!CALVILIO_Hero.bPauseButton)
			CALVILIO_GameView.LuckyWheel_Setup(false);
		CALVILIO_GameView.pHero.playSound (6, 1.0f, false);
		ShopScreenManager.SetCurrentTab (0);
		ShopScreenManager.setScrollValInTab (624f, 624f, 0, 0);
		CALVILIO_GameView.setScreenMode (6);
		CALVILIO_GameView.ShopScreenCanvas.SetActive(true);
		CALVILIO_GameView.pLuckyWheel.gameObject.SetActive(false);
	}

	public void HS_HomeBtn(bool sound = true) 
	{
		if(sound)
			CALVILIO_GameView.pHero.playSound(6, 1.0f, false);
		// From the pause menu, home leads back to the pause screen rather than the home screen.
		if(CALVILIO_Hero.bPauseButton)
		{
			HS_GameScreen();
		}
		else
		{
			CALVILIO_GameView.setScreenMode (0); 
			CALVILIO_GameView.HomeScreenCanvas.SetActive(true);
			CALVILIO_GameView.LuckyWheel_Setup(false);
		}

	}

	public void HS_GameScreen()
	{
		CALVILIO_GameView.pHero.playSound(6, 1.0f, false);
		CALVILIO_GameView.setScreenMode(2); 
		CALVILIO_GameView.PauseAlertCanvas.SetActive(true);
		CALVILIO_GameView.LuckyWheel_Setup(false);
	}

	public void HS_ShopBack(bool sound = true)
	{
		if(sound)
			CALVILIO_GameView.pHero.playSound(6, 1.0f, false);
		// Returns to the shop when the wheel was opened from it, using screen mode 6.
		CALVILIO_GameView.setScreenMode(6);
		CALVILIO_GameView.LuckyWheel_Setup (false);
		CALVILIO_GameView.ShopScreenCanvas.SetActive(true);
	}

	public void HS_CloseNotEnoughAlert(bool sound = true)
	{
		if(sound)
			CALVILIO_GameView.pHero.playSound(6, 1.0f, false);
		// The alert slides out first and is deactivated 1.1 s later, so the animation can finish.
		notEnoughAlertAnim.Play("AlertDisappearToRight");
		Invoke("HS_closeAlertAfterTime", 1.10f);
	}

	void HS_closeAlertAfterTime()
	{
		NotEnoughAlert.SetActive(false);
	}

	public void HS_AlertStore()
	{
		CALVILIO_GameView.pHero.playSound(6, 1.0f, false);
		// Closes the alert at once, with no slide-out, before switching to the shop tab.
		NotEnoughAlert.SetActive (false);
		ShopScreenManager.SetCurrentTab (0);
		ShopScreenManager.setScrollValInTab (624f, 624f, 0, 0);
		CALVILIO_GameView.pLuckyWheel.gameObject.SetActive(false);
		CALVILIO_GameView.ShopScreenCanvas.SetActive(true);
		CALVILIO_GameView.setScreenMode (6);
	}

	public static bool isActive()
	{
		// Reports the shared canvas, which the last Awake found, not this object's own state.
		if(CanvasObj.activeInHierarchy)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public static void setLuckyWheelActive(bool active)
	{
		// The wheel object and its canvas are always turned on or off together.
		if(active)
		{
			CALVILIO_GameView.pLuckyWheel.gameObject.SetActive(true);
			CanvasObj.SetActive(true);
		}
		else
		{
			CALVILIO_GameView.pLuckyWheel.gameObject.SetActive(false);
			CanvasObj.SetActive(false);
		}
	}
}
