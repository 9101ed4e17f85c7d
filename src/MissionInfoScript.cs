/*
 * Shows the mission briefing card when this object is enabled, and hides it on a tap or on Escape.
 * OnEnable picks the single-player or multiplayer root and schedules the tap prompt and the hand
 * hint. ChooseMissionType then fills in and shows one panel for the current mission type, using
 * shared state on CALVILIO_GameView and pHero. A tap that is not an upward swipe calls
 * HS_TapToContinue, which plays the exit animation. Two timed callbacks then start the mission or
 * a tutorial screen, restart the music and deactivate the card. OnDisable hides every panel so
 * that the next show starts clean.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionInfoScript : MonoBehaviour {

	GameObject MasterObj;
	GameObject CatchRobber;
	GameObject FindWord;
	GameObject BringBack;
	GameObject DoubleCollection;
	GameObject TripleCollection;
	GameObject SingleCollectionAndMore;

	Text CatchRobTxt;
	Image Ai_Face;

	Text FindTheWord;
	Text Word;

	Text BringBackTxt;
	Image BB_Img;

	Text S_CollectBelowTxt;
	Text S_NumObj;
	Image S_CollectImg;

	Text D_CollectBelowTxt;
	Text D_NumObj1;
	Text D_NumObj2;
	Image D_CollectImg1;
	Image D_CollectImg2;

	Text T_CollectBelowTxt;
	Text T_NumObj1;
	Text T_NumObj2;
	Text T_NumObj3;
	Image T_CollectImg1;
	Image T_CollectImg2;
	Image T_CollectImg3;
	/// <summary>
	/// CollecttionImage is indexed by nCollectionInnerItemType and by column 0 of
	/// nMultipleCollectionDatas. The four single sprites below are picked by
	/// nChallengesInnerItemType.
	/// </summary>
	public Sprite [] AiFaceImg;
	public Sprite [] CollecttionImage;
	public Sprite Jump_img;
	public Sprite Slide_img;
	public Sprite Ball_img;
	public Sprite Bottle_img;
	public Sprite GameIcon_img;
	GameObject TapToContinueObj;
	GameObject HandTapAnim;

	Animation currAnim;

	/// <summary>
	/// Holds the touch position recorded at TouchPhase.Began. Update measures swipes from this
	/// point.
	/// </summary>
	Vector2 pTouchPositon;
	TouchPhase pTouchPhase;
	/// <summary>
	/// Set by Update when a touch has risen more than 50 pixels above its start. While it is true,
	/// HS_TapToContinue ignores taps, so an upward swipe does not dismiss the card.
	/// </summary>
	bool didSwipe;

	//MP

	private GameObject MP_MasterObj;
	private Animation MP_currAnim;
	private GameObject MP_CatchRobber;
	private Text MP_CatchRobTxt;
	private Image MP_Ai_Face;
	private GameObject MP_FindWord;
	private GameObject MP_SingleCollectionAndMore;
	private Text MP_FindTheWord;
	private Text MP_Word;
	private Text MP_S_CollectBelowTxt;
	private Text MP_S_NumObj;
	private Image MP_S_CollectImg;

	/// <summary>
	/// Time at which the card was shown in multiplayer. Update auto-continues once more than 1.2
	/// seconds have passed since this time.
	/// </summary>
	private double dAlertStartTime;



	/// <summary>
	/// Every child lookup depends on the exact names in the prefab hierarchy. A renamed child makes
	/// Find return null, and the following .gameObject or GetComponent call then throws here.
	/// </summary>
	void Awake()
	{
		MasterObj = transform.Find ("MasterObj").gameObject;
		currAnim = MasterObj.GetComponent<Animation> ();

		CatchRobber = MasterObj.transform.Find ("CatchRobber").gameObject;
		CatchRobTxt = CatchRobber.transform.Find ("CatchTxt").GetComponent<Text> ();
		Ai_Face = CatchRobber.transform.Find ("AI_Face").GetComponent<Image> ();

		FindWord = MasterObj.transform.Find ("FindWord").gameObject;
		FindTheWord = FindWord.transform.Find ("FindTheWord").GetComponent<Text> ();
		Word = FindWord.transform.Find ("Word").GetComponent<Text> ();

		BringBack = MasterObj.transform.Find ("BringBack").gameObject;
		BringBackTxt = BringBack.transform.Find ("BringBackTxt").GetComponent<Text> ();
		BB_Img = BringBack.transform.Find ("BB_Img").GetComponent<Image> ();

		DoubleCollection = MasterObj.transform.Find ("DoubleCollection").gameObject;
		D_CollectBelowTxt = DoubleCollection.transform.Find ("CollectBelow").GetComponent<Text> ();
		D_NumObj1 = DoubleCollection.transform.Find ("NumObj1").GetComponent<Text> ();
		D_CollectImg1 = DoubleCollection.transform.Find ("CollectImg1").GetComponent<Image> ();
		D_NumObj2 = DoubleCollection.transform.Find ("NumObj2").GetComponent<Text> ();
		D_CollectImg2 = DoubleCollection.transform.Find ("CollectImg2").GetComponent<Image> ();

		TripleCollection = MasterObj.transform.Find ("TripleCollection").gameObject;
		T_CollectBelowTxt = TripleCollection.transform.Find ("CollectBelow").GetComponent<Text> ();
		T_NumObj1 = TripleCollection.transform.Find ("NumObj1").GetComponent<Text> ();
		T_CollectImg1 = TripleCollection.transform.Find ("CollectImg1").GetComponent<Image> ();
		T_NumObj2 = TripleCollection.transform.Find ("NumObj2").GetComponent<Text> ();
		T_CollectImg2 = TripleCollection.transform.Find ("CollectImg2").GetComponent<Image> ();
		T_NumObj3 = TripleCollection.transform.Find ("NumObj3").GetComponent<Text> ();
		T_CollectImg3 = TripleCollection.transform.Find ("CollectImg3").GetComponent<Image> ();

		SingleCollectionAndMore = MasterObj.transform.Find ("SingleCollection").gameObject;
		S_CollectBelowTxt = SingleCollectionAndMore.transform.Find ("CollectBelow").GetComponent<Text> ();
		S_NumObj = SingleCollectionAndMore.transform.Find ("NumObj").GetComponent<Text> ();
		S_CollectImg = SingleCollectionAndMore.transform.Find ("CollectImg").GetComponent<Image> ();
		TapToContinueObj = MasterObj.transform.Find ("TapToContinue").gameObject;

		HandTapAnim = MasterObj.transform.Find ("HandTapMissionInfo").gameObject;

		//MP
		MP_MasterObj = transform.Find ("MP_MasterObj").gameObject;
		// The multiplayer root starts hidden. OnEnable decides which of the two roots is shown.
		MP_MasterObj.SetActive (false);
		MP_currAnim = MP_MasterObj.GetComponent<Animation> ();

		MP_CatchRobber = MP_MasterObj.transform.Find ("CatchRobber").gameObject;
		MP_CatchRobTxt = MP_CatchRobber.transform.Find ("CatchTxt").GetComponent<Text> ();
		MP_Ai_Face = MP_CatchRobber.transform.Find ("AI_Face").GetComponent<Image> ();

		MP_FindWord = MP_MasterObj.transform.Find ("FindWord").gameObject;
		MP_FindTheWord = MP_FindWord.transform.Find ("FindTheWord").GetComponent<Text> ();
		MP_Word = MP_FindWord.transform.Find ("Word").GetComponent<Text> ();

		MP_SingleCollectionAndMore = MP_MasterObj.transform.Find ("SingleCollection").gameObject;
		MP_S_CollectBelowTxt = MP_SingleCollectionAndMore.transform.Find ("CollectBelow").GetComponent<Text> ();
		MP_S_NumObj = MP_SingleCollectionAndMore.transform.Find ("NumObj").GetComponent<Text> ();
		MP_S_CollectImg = MP_SingleCollectionAndMore.transform.Find ("CollectImg").GetComponent<Image> ();
	}

	/// <summary>
	/// Hides all mission panels so that only the one ChooseMissionType activates appears next time.
	/// It also cancels pending prompt callbacks so they cannot fire on a hidden card.
	/// </summary>
	void OnDisable()
	{
		HandTapAnim.SetActive (false);
		CatchRobber.SetActive (false);
		FindWord.SetActive (false);
		BringBack.SetActive (false);
		DoubleCollection.SetActive (false);
		TripleCollection.SetActive (false);
		SingleCollectionAndMore.SetActive (false);

		MP_CatchRobber.SetActive (false);
		MP_FindWord.SetActive (false);
		MP_SingleCollectionAndMore.SetActive (false);

		if (IsInvoking ("MissionInfoTopToBottomComplete")) {
			CancelInvoke ("MissionInfoTopToBottomComplete");
		}
		if (IsInvoking ("ShowHandTapAnim")) {
			CancelInvoke ("ShowHandTapAnim");
		}

		// Starts the repeating music fade every 0.1 s on the hero. The IsInvoking check stops a
		// second repeat from stacking on one that is already running.
		if (CALVILIO_GameView.pHero.IsInvoking ("StopMusicWithFadeAndPlayAnother") == false) {
			CALVILIO_GameView.pHero.InvokeRepeating ("StopMusicWithFadeAndPlayAnother", 0f, 0.1f);
		}

	}

	void OnEnable()
	{
		// Only one of the two roots is active at a time. The start time is recorded only for
		// multiplayer, because only the multiplayer path auto-continues.
		if (CALVILIO_GameView.pMultiplayerManager != null && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) {
			dAlertStartTime = Time.time;
			MP_MasterObj.SetActive (true);
			MasterObj.SetActive (false);
		} else {
			MasterObj.SetActive (true);
			MP_MasterObj.SetActive (false);
		}

		didSwipe = false;

		HandTapAnim.SetActive (false);
		TapToContinueObj.SetActive (false);

		// The tap text appears 1 s after the card is shown, and the hand hint appears at 3 s.
		// Because the 1 s callback hides the hand, the hand can only become visible through the 3
		// s callback.
		Invoke ("MissionInfoTopToBottomComplete", 1.0f);
		Invoke ("ShowHandTapAnim", 3.0f);
		ChooseMissionType(4);

		// Second chance to show the multiplayer catch panel. ChooseMissionType shows it only when
		// the texture name is not "Null", so this line covers type 6 when the name is "Null".
		if (CALVILIO_GameView.pMultiplayerManager != null && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && CALVILIO_GameView.pHero.pMissionData.nMissionType == 6 && !MP_CatchRobber.activeInHierarchy)
		{
			MP_SingleCollectionAndMore.SetActive (false);
			MP_CatchRobTxt.text = CALVILIO_GameView.MissionInfo;
			MP_Ai_Face.sprite = CALVILIO_GameView.pHero.LearnToChase_Img;
			MP_CatchRobber.SetActive (true);
		}
	}

	void ShowHandTapAnim()
	{
		HandTapAnim.SetActive (true);
	}

	/// <summary>
	/// Escape handler. It leaves to the multiplayer home screen, to screen mode 22 in a daily
	/// challenge, or to screen mode 9 otherwise. In the last case it also resets nLastLoadedLevel
	/// to 0.
	/// </summary>
	void MissionInfoBack()
	{
		gameObject.SetActive (false);

		//	MISSION INFO SCRREN CHANGES
		if (CALVILIO_GameView.pMultiplayerManager != null && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) {
			CALVILIO_GameView.homeScreenButtonEvents ();
		} else if (CALVILIO_GameView.bDailyChallenge) {
			CALVILIO_GameView.setScreenMode (22);
		} else {
			CALVILIO_GameView.setScreenMode (9);
			CALVILIO_GameView.pHero.nLastLoadedLevel = 0;
		}
	}

	/// <summary>
	/// In multiplayer this returns without showing the tap prompt, because Update continues by
	/// itself after 1.2 s.
	/// </summary>
	void MissionInfoTopToBottomComplete(){

		if (CALVILIO_GameView.pMultiplayerManager != null && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
		{
			return;
		}
		else
		{
			TapToContinueObj.GetComponent<Text> ().text = CALVILIO_Constants.Tap+"...";
			TapToContinueObj.SetActive (true);
			HandTapAnim.SetActive (false);
		}
	}

	/// <summary>
	/// Runs 1 s after a tap, just before closeAlertAfterTime at 1.1 s. It does nothing unless the
	/// screen mode is still 7.
	/// </summary>
	void MissionInfoBottomToTopComplete()
	{

		if (CALVILIO_GameView.nScreenMode != 7) {
			return;
		}
		//MISSION INFO START
		if (CALVILIO_GameView.pHero.nMissionID < (CALVILIO_GameView.pHero.nTutorialLevelCount-1) && !CALVILIO_GameView.bDailyChallenge && !CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) {
			CALVILIO_GameView.nArrowAnimType = -1;
			CALVILIO_GameView.setScreenMode (21);
			CALVILIO_Hero.bMissionIntro = true;
		} 
		else 
		{
			CALVILIO_GameView.setScreenMode (1);
			// For bring-back missions (type 4), this arms the on-screen alert fields with their
			// texts and start times, both set to the current time.
			if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 4) {
				CALVILIO_GameView.bBringBackAlert = true;
				CALVILIO_GameView.bBringBackAlert_Alpha = false;
				CALVILIO_GameView.fBringBack_Alert_StrtTime = Time.time;
				CALVILIO_GameView.sBringBackAlertText = CALVILIO_Constants.GoForIt;
				CALVILIO_GameView.sBringBackDemoText = CALVILIO_Constants.MapToItem;
				CALVILIO_GameView.fBringBack_Alert_Alpha_StartTime = Time.time;
			}
		}
		// Once the robbing scene has finished, this puts the hero animator, and the AI animator
		// when present, into the running state (1), starting the clip 35% of the way into
		// IdleToRun.
		if (CALVILIO_Hero.bRobbingSceneFinished) {
			CALVILIO_Hero.bMissionIntro = true;
			CALVILIO_AnimStatesCntrler.HeroAnimator.Play ("IdleToRun",0,0.35f);
			CALVILIO_GameView.pAnim_MissionCompleted_star1.resetAllValues ();
			CALVILIO_AnimStatesCntrler.nHeroAnimState = 1;
			if (CALVILIO_GameView.pHero.isAIplayerAvailable) {
				CALVILIO_AIPlayer.pAIPlayerAnimController.nHeroAnimState = 1;
			}
		}
		CALVILIO_GameView.pHero.MusicAudioSelector ();
		// Cancels any plain music fade first, so that only the fade-and-switch repeat is left
		// running.
		if (CALVILIO_GameView.pHero.IsInvoking ("StopMusicWithFade") == true) {
			CALVILIO_GameView.pHero.CancelInvoke ("StopMusicWithFade");
		}
		CALVILIO_GameView.pHero.InvokeRepeating ("StopMusicWithFadeAndPlayAnother", 0f, 0.1f);
		// Backdates the mission start time by one second.
		CALVILIO_GameView.pHero.dMissionStrtTime = Time.time - 1;
		gameObject.SetActive (false);
	}

	/// <summary>
	/// The r argument is not read. The choice depends only on multiplayer mode, the
	/// pMissionInfo_TextureName string, nMissionType and the mission data fields.
	/// </summary>
	void ChooseMissionType(int r)
	{
			if (CALVILIO_GameView.pMultiplayerManager != null && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) {
				// Hides the multiplayer game canvas while the card is up. closeAlertAfterTime
				// turns it back on.
				CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.SetActive (false);
				// The texture name is compared with the literal text "Null", not with a null
				// reference.
				if (CALVILIO_GameView.pMissionInfo_TextureName == "Null") {
							if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 3) {
								MP_SingleCollectionAndMore.SetActive (false);
								MP_FindWord.SetActive (true);
								MP_FindTheWord.text = CALVILIO_GameView.MissionInfo;
								// Joins the first five multiplayer words with ", ".
								// MP_WordTobeFind must hold at least five entries, or the indexing
								// throws.
								MP_Word.text = CALVILIO_GameView.pHero.pMissionData.MP_WordTobeFind [0] +", "+ CALVILIO_GameView.pHero.pMissionData.MP_WordTobeFind [1] +", "+ CALVILIO_GameView.pHero.pMissionData.MP_WordTobeFind [2] +", "+ CALVILIO_GameView.pHero.pMissionData.MP_WordTobeFind [3] +", "+ CALVILIO_GameView.pHero.pMissionData.MP_WordTobeFind [4];
							}
				} else {
					MP_SingleCollectionAndMore.SetActive (true);
					MP_S_CollectBelowTxt.text = CALVILIO_GameView.MissionInfo;

					// Type 1 uses the challenge images, type 4 its bring-back image; other types
					// use CollecttionImage.
					if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1) {
						// Maps 0 to ball, 1 to bottle, 2 to jump and 3 to slide. Any other value
						// leaves the sprite from the previous showing.
						switch (CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType) {
						case (2):
							MP_S_CollectImg.sprite = Jump_img;
							break;
						case (0):
							MP_S_CollectImg.sprite = Ball_img;
							break;
						case 3:
							MP_S_CollectImg.sprite = Slide_img;
							break;
						case 1:
							MP_S_CollectImg.sprite = Bottle_img;
							break;
						}
					} else if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 4) {
						MP_S_CollectImg.sprite = CALVILIO_GameView.pHero.CanvasBringBack [CALVILIO_GameView.pHero.pMissionData.nBringBackItemInnerType];
					} else {
					MP_S_CollectImg.sprite = CollecttionImage [CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType];
					}
					// For catch missions (type 6), the collect panel that was just filled is
					// swapped for the catch panel.
					if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 6) {
						MP_SingleCollectionAndMore.SetActive (false);
						MP_CatchRobTxt.text = CALVILIO_GameView.MissionInfo;
						MP_Ai_Face.sprite = CALVILIO_GameView.pHero.LearnToChase_Img;
						MP_CatchRobber.SetActive (true);
					}
				}

			} else {
				if (CALVILIO_GameView.pMissionInfo_TextureName == "Null") {
					if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 3) {
						FindWord.SetActive (true);
						FindTheWord.text = CALVILIO_GameView.MissionInfo;
						Word.text = CALVILIO_GameView.pHero.pMissionData.WordTobeFind;
					} else {
						// Mission 0 always shows the learn-to-chase face. Later missions show the
						// face of the current AI opponent, indexed by nAIPlayerIndex.
						if (CALVILIO_GameView.pHero.nMissionID == 0) {
							CatchRobTxt.text = CALVILIO_GameView.MissionInfo;
							Ai_Face.sprite = CALVILIO_GameView.pHero.LearnToChase_Img;
						} else {
							Ai_Face.sprite = CALVILIO_GameView.pHero.enemyFaceSprite [CALVILIO_GameView.pHero.nAIPlayerIndex];
							CatchRobTxt.text = CALVILIO_GameView.MissionInfo;
						}
						CatchRobber.SetActive (true);
					}
				} else {
					if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 5) {
						// Exactly 3 entries use the triple panel. Any other count falls to the
						// double panel, which reads rows 0 and 1 only.
						if (CALVILIO_GameView.pHero.pMissionData.nNumOfMultipleCollection == 3) {
							TripleCollection.SetActive (true);

							T_CollectBelowTxt.text = CALVILIO_GameView.MissionInfo;
							// In nMultipleCollectionDatas, column 2 holds the count shown and
							// column 0 holds the CollecttionImage index. For example, a row of {4,
							// _, 10} shows sprite 4 with the number 10.
							T_NumObj1.text = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas [0, 2].ToString ();
							T_NumObj2.text = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas [1, 2].ToString ();
							T_NumObj3.text = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas [2, 2].ToString ();

							T_CollectImg1.sprite = CollecttionImage [CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas [0, 0]];
							T_CollectImg2.sprite = CollecttionImage [CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas [1, 0]];
							T_CollectImg3.sprite = CollecttionImage [CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas [2, 0]];
						} else {
							DoubleCollection.SetActive (true);

							D_CollectBelowTxt.text = CALVILIO_GameView.MissionInfo;
							D_NumObj1.text = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas [0, 2].ToString ();
							D_NumObj2.text = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas [1, 2].ToString ();
							D_CollectImg1.sprite = CollecttionImage [CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas [0, 0]];
							D_CollectImg2.sprite = CollecttionImage [CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas [1, 0]];
						}
					} else if (CALVILIO_GameView.pHero.pMissionData.nMissionType != 4) {
						// Used for single collections and every other type except bring-back (type
						// 4). It shows nTargetCount next to one sprite.
						SingleCollectionAndMore.SetActive (true);
						S_CollectBelowTxt.text = CALVILIO_GameView.MissionInfo;
						S_NumObj.text = CALVILIO_GameView.pHero.pMissionData.nTargetCount.ToString ();

							// Outside daily challenges, missions 1 and 2 override the sprite with
							// the bottle and the ball, whatever their item type.
							if (CALVILIO_GameView.pHero.nMissionID == 1 && !CALVILIO_GameView.bDailyChallenge) {
								S_CollectImg.sprite = Bottle_img;
							} else if (CALVILIO_GameView.pHero.nMissionID == 2 && !CALVILIO_GameView.bDailyChallenge) {
								S_CollectImg.sprite = Ball_img;
							} else if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1) {
							switch (CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType) {
							case (2):
								S_CollectImg.sprite = Jump_img;
								break;
							case (0):
								S_CollectImg.sprite = Ball_img;
								break;
							case 3:
								S_CollectImg.sprite = Slide_img;
								break;
							case 1:
								S_CollectImg.sprite = Bottle_img;
								break;
							}
						} else {
							S_CollectImg.sprite = CollecttionImage [CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType];
						}
					} else {
						BB_Img.sprite = CALVILIO_GameView.pHero.CanvasBringBack [CALVILIO_GameView.pHero.pMissionData.nBringBackItemInnerType];
						BringBack.SetActive (true);
						BringBackTxt.text = CALVILIO_GameView.MissionInfo;
					}
				}
			}
	}

	/// <summary>
	/// Ignores taps while either exit animation is playing, which blocks a second close during the
	/// 1.1 s wait. It also ignores taps that were upward swipes.
	/// </summary>
	public void HS_TapToContinue()
	{
		if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && MP_currAnim.isPlaying) {
			return;
		}
		if (currAnim.isPlaying) {
			return;
		}
		if(didSwipe)
		{
			return;
		}
		if(IsInvoking("ShowHandTapAnim")){
			CancelInvoke ("ShowHandTapAnim");
		}


		TapToContinueObj.SetActive (false);
		HandTapAnim.SetActive (false);

		// Schedules the mission start at 1 s, ahead of the 1.1 s deactivation that
		// HS_CloseMissionInfo schedules.
		Invoke ("MissionInfoBottomToTopComplete", 1.0f);
		if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) {
			HS_CloseMissionInfo (false);
		} else {
			HS_CloseMissionInfo ();
		}

		CALVILIO_GameView.bShowMissionTapToContinue = false;

		// Mission 13 in game mode 1, outside daily challenges and multiplayer, clears the
		// bring-back demo alert and unfreezes the game.
		if (CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.nMissionID == 13 && !CALVILIO_GameView.bDailyChallenge && !CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) {
			CALVILIO_GameView.bBringBackDemoTapToContinueAlert = false;
			CALVILIO_GameView.freezeGame (false);
		}
	}

	// Update is called once per frame
	void Update () {

                // In multiplayer with screen mode 7, touches are not read. After 1.2 s,
                // HS_TapToContinue is called every frame, and its animation check keeps it from
                // closing twice.
                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && CALVILIO_GameView.nScreenMode == 7) {
			if ((Time.time - dAlertStartTime) > 1.2) {
				HS_TapToContinue ();
			}
			return;
		}
		
		foreach (Touch t in Input.touches) {
			
			pTouchPhase = t.phase;
			if (pTouchPhase == TouchPhase.Began) {
				pTouchPositon = t.position;
				didSwipe = false;
			} 

			else if(pTouchPhase == TouchPhase.Moved){
				Vector2 touchDelta = t.position;

				// Only upward movement counts as a swipe. For example, a touch that began at y 100
				// and is now at y 160 (60 > 50) is a swipe, while one at y 140 (40) is not.
				if((touchDelta.y - pTouchPositon.y) > 50){
					didSwipe = true;
				}else
				{
					didSwipe = false;
				}
			}

			else if (pTouchPhase == TouchPhase.Stationary) {
				Vector2 endPosition = t.position;

				// A stationary touch updates the flag only when it is above its start. A finger
				// resting below the start keeps the value from the last Moved phase.
				if (endPosition.y > pTouchPositon.y) {
					if (t.position.y - pTouchPositon.y > 50) {
						didSwipe = true;
					} else {
						didSwipe = false;
					}
				}
			}
		} // End of FOR loop
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape is ignored while the card is animating or the achievement alert is showing.
			if (currAnim.isPlaying || CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy) {

			} else {

				MissionInfoBack ();
			}
		}
	}

	/// <summary>
	/// The click sound is skipped when sound is false, which is how multiplayer calls it. The exit
	/// clip plays on whichever root is active.
	/// </summary>
	public void HS_CloseMissionInfo(bool sound = true){
		if (sound) {
			CALVILIO_GameView.pHero.playSound (6, 1.0f, false);
		}
		if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) {
			MP_currAnim.Play ("AlertDisappearToTop");
		
		} else {
			currAnim.Play ("AlertDisappearToTop");
		}
	
		Invoke ("closeAlertAfterTime", 1.1f);
	}

	/// <summary>
	/// Runs 1.1 s after HS_CloseMissionInfo. It also restores the multiplayer game canvas that
	/// ChooseMissionType hid.
	/// </summary>
	void closeAlertAfterTime()
	{
		gameObject.SetActive (false);

		if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) {
			CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.SetActive (true);
		}
	}

}
