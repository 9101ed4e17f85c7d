/*
 * Drives the character-selection menu canvas. Awake caches its child UI objects, and OnEnable
 * rebuilds the screen from CALVILIO_GameView and CALVILIO_Constants state. Update then re-syncs
 * the counters, labels, price button, arrows and description every frame. The button handlers open
 * the shop, leaderboard, achievement, more-games, privacy and About panels, or buy or select the
 * centred character, mostly by switching canvases on and off and setting the shared screen mode.
 * Most state sits in static fields of CALVILIO_GameView and CALVILIO_Constants, so the centred
 * character index and the camera angle are shared with other screens. Unity runs Awake before
 * OnEnable, and both OnEnable and the handlers depend on the references Awake caches.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MenuScreenManager : MonoBehaviour {

    #region public variables


    #endregion

    #region public reference variables

    /// <summary>
    /// These labels are assigned in the Inspector, but OnEnable and Update overwrite them from
    /// CALVILIO_Constants, so text typed into them in the editor is not what shows at runtime.
    /// </summary>
    public Text ShopTxt;
    public Text LeaderBoardTxt;
    public Text AchievementTxt;
    public Text FreeLivesTxt;
    public Text ShareTxt;
    public Text SettingsTxt;
    public Text MoreGamesTxt;
	public Text AboutTxt;
    #endregion

    #region private variables
    /// <summary>
    /// These references are static, so all instances share them and the last Awake to run decides
    /// which objects they point to.
    /// </summary>
    static Text lifeCountObj;
    static Text keyCountObj;
    static Text coinCountObj;
    static GameObject LeaderBoardAnimOBJ;
    static GameObject LeaderBoardTint;
    /// <summary>
    /// About panel objects are per instance; AboutRect is the scroll content that Update moves
    /// upward to make the text crawl.
    /// </summary>
    GameObject AboutTab;
    RectTransform AboutRect;

    Animation AboutAnim;
    /// <summary>
    /// Found once in Awake on the object tagged Player; used to fetch scores and to close the
    /// no-internet alert.
    /// </summary>
    static CALVILIO_GameView gameViewObj;

    /// <summary>
    /// Arrow objects, shown or hidden so that no arrow points past the first or last character.
    /// </summary>
    static GameObject MenuScreen_Left, MenuScreen_Right;

	static GameObject PrivacyWebView;

    /// <summary>
    /// Parts of the buy button: Price shows a coin cost or the Ready label, Icon is the coin icon
    /// and Description is the character text.
    /// </summary>
    static Text Price;
    static TextMeshProUGUI Description;
    static GameObject Icon;

    #endregion

    #region public references
    /// <summary>
    /// Collection animation on this same object; its bCollectAnim flag and GetAnimStatus decide
    /// whether the buy button shows Ready and the coin icon.
    /// </summary>
    static CALVILIO_CollectionAnim pCoinAnim;
    public GameObject AboutVersionTxt;

    #endregion

    #region private reference variables


    #endregion
    /// <summary>
    /// Touch tracking for the About scroll: pTouchPositon keeps where the last touch began, and
    /// touchHold pauses the automatic scroll while it is true.
    /// </summary>
    Vector2 pTouchPositon;
    TouchPhase pTouchPhase;
    bool touchHold;
    void Awake()
    {
        // transform.Find matches exact child names and returns null on a miss, so renaming any of
        // these children breaks the lookups here with a null reference.
        MenuScreen_Left = this.transform.Find("MoveLeft").gameObject;
        MenuScreen_Right = this.transform.Find("MoveRight").gameObject;
        Price = this.transform.Find("BuyBut").transform.Find("Price").GetComponent<Text>();
       
        Icon = this.transform.Find("BuyBut").transform.Find("Icon").gameObject;
        Description = this.transform.Find("BuyBut").transform.Find("Description").GetComponent<TextMeshProUGUI>();

        lifeCountObj = transform.Find("LifeImgBtn").GetComponentInChildren<Text>();
        keyCountObj = transform.Find("KeyImgBtn").GetComponentInChildren<Text>();
        coinCountObj = transform.Find("CoinImgBtn").GetComponentInChildren<Text>();
        LeaderBoardAnimOBJ = transform.Find("LeaderBoardBG").transform.Find("LeaderboardAnimObj").gameObject;
        LeaderBoardTint = transform.Find("LeaderBoardBG").transform.Find("LeaderBoardTint").gameObject;
        // Needs an object tagged Player that carries CALVILIO_GameView to be present when this
        // object wakes.
        gameViewObj = GameObject.FindGameObjectWithTag("Player").GetComponent<CALVILIO_GameView>();
        pCoinAnim = this.GetComponent<CALVILIO_CollectionAnim>();
        // about
        AboutTab = transform.Find("AboutTab").gameObject;
        // The About panel starts hidden. Its content is parked at y = -470, just above the -480
        // point the scroll wraps back to, and the content stays inactive until HS_About turns it
        // on.
        AboutTab.SetActive(false);
        AboutRect = AboutTab.transform.Find("BG").transform.Find("Scroll View").transform.Find("Viewport").transform.Find("Content").GetComponent<RectTransform>();
        AboutRect.transform.localPosition = new Vector2(AboutRect.transform.localPosition.x, -470);
        AboutAnim = AboutTab.transform.Find("BG").GetComponent<Animation>();
        AboutVersionTxt.GetComponent<Text>().text = Application.version;
        AboutRect.gameObject.SetActive(false);
		// The privacy view starts hidden; Escape, HS_CloseAbout and HS_PrivacyPolicy all test
		// whether it is active.
		PrivacyWebView=transform.Find("PrivacyWebView").gameObject;
		PrivacyWebView.SetActive(false);
    }

    /// <summary>
    /// Runs each time the menu canvas is shown. It points the camera angle at the centred
    /// character, activates every character model, fills the counters and labels, and sets the
    /// arrows, the About scroll and the price button before the first Update.
    /// </summary>
    void OnEnable()
    {
        // The angle is 20 per character counted from 270; for example, centre_character 2 gives 2
        // * 20 + 270 = 310. HS_CharLeftBtn and HS_CharRightBtn test the ends with the same
        // formula.
        CALVILIO_GameView.HScam_cur_angle = ((CALVILIO_GameView.centre_character * 20) + 270);
        if (CALVILIO_GameView.heroSelection_onGUICam != null)
        {
            CALVILIO_GameView.heroSelection_onGUICam.SetActive(true);
            for (int i = 0; i < CALVILIO_GameView.array_size; i++)
            {
                CALVILIO_GameView.characters_List[i].SetActive(true);
                // The centred character's animator gets its own index as the animate parameter,
                // and every other animator gets 50.
                if (i == CALVILIO_GameView.centre_character)
                {
                    CALVILIO_GameView.CS_hero_anim[i].SetInteger("animate", CALVILIO_GameView.centre_character);
                }
                else
                {
                    CALVILIO_GameView.CS_hero_anim[i].SetInteger("animate", 50);
                }
            }
        }
        // Guarded because GetComponent returns null when the object has no
        // CALVILIO_CollectionAnim; when present, the collection canvas is hidden on every entry.
        if (pCoinAnim != null)
        {
            pCoinAnim.HideCanvas();
        }
        
        // Set only when no camera is assigned yet, so the first enable binds the canvas to the
        // hero-selection camera at plane distance 2.14 and later enables keep that.
        if (gameObject.GetComponent<Canvas>().worldCamera == null)
        {
            gameObject.GetComponent<Canvas>().worldCamera = CALVILIO_GameView.HS_selectionCamera;
            gameObject.GetComponent<Canvas>().planeDistance = 2.14f;
        }
        LeaderBoardAnimOBJ.SetActive(false);
        LeaderBoardTint.SetActive(false);
        // Scrolling is allowed on entry; Update recomputes this flag every frame from which
        // overlays are open.
        CALVILIO_GameView.canScrollInMenuScreen = true;
        lifeCountObj.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();
        keyCountObj.text = CALVILIO_Constants.nTotKeysCount.ToString();
        coinCountObj.text = CALVILIO_Constants.nTotNoOfCoins.ToString();
        ShopTxt.text = CALVILIO_Constants.HS_Shop_Name;
        LeaderBoardTxt.text = CALVILIO_Constants.Leaderboard;
        AchievementTxt.text = CALVILIO_Constants.Achievement;
        FreeLivesTxt.text = CALVILIO_Constants.FreeLableName;
        ShareTxt.text = CALVILIO_Constants.Share;
        SettingsTxt.text = CALVILIO_Constants.Settings;
        MoreGamesTxt.text = CALVILIO_Constants.MoreGames;
        AboutTxt.text = "LALALA";
        // The left arrow is hidden on character 0 and shown otherwise; testing activeInHierarchy
        // first avoids calling SetActive when nothing changes.
        if (CALVILIO_GameView.centre_character == 0 && MenuScreen_Left.activeInHierarchy)
        {
            MenuScreen_Left.SetActive(false);
        }
        else if (CALVILIO_GameView.centre_character != 0 && !MenuScreen_Left.activeInHierarchy)
        {
            MenuScreen_Left.SetActive(true);
        }
        // Here the right arrow is hidden when centre_character is 1; from the next frame Update
        // applies its own test against array_size - 1.
        if (CALVILIO_GameView.centre_character == 1 && MenuScreen_Right.activeInHierarchy)
        {
            MenuScreen_Right.SetActive(false);
        }
        else if (CALVILIO_GameView.centre_character != 1 && !MenuScreen_Right.activeInHierarchy)
        {
            MenuScreen_Right.SetActive(true);
        }
        // This only matters if the About panel was still open when the canvas was disabled: the
        // content wraps from above 325 back to -480 and then advances one 0.9 step.
        if (AboutTab.activeInHierarchy)
        {
            if (AboutRect.transform.localPosition.y >325)
            {
                AboutRect.transform.localPosition = new Vector2(AboutRect.transform.localPosition.x, -480);
            }
            AboutRect.transform.localPosition = new Vector2(AboutRect.transform.localPosition.x, AboutRect.transform.localPosition.y + 0.9f);
        }

        // The Ready branch needs the centred character owned (flag 1), a coin animation component,
        // and no collection animation running. Otherwise, if prices are loaded, the button shows
        // the cost of the display-mapped character.
        if (CALVILIO_GameView.ready_character_idx != null &&
            pCoinAnim!=null&&
            CALVILIO_GameView.ready_character_idx[CALVILIO_GameView.centre_character] == 1 &&
             !pCoinAnim.bCollectAnim)
        {
			{
				Price.text = CALVILIO_Constants.Ready;
				if (!pCoinAnim.GetAnimStatus ()) {
					Icon.SetActive (false);
				}

				// GetComponentInParent checks the Price object itself first, so this moves Price's
				// own RectTransform to (0, 0.7), centring the label with no icon beside it.
				RectTransform priceRectTr = Price.GetComponentInParent<RectTransform> ();
				if (priceRectTr != null) {
					priceRectTr.transform.localPosition = new Vector2 (0, 0.7f);
				}
			}

        }
        else if (CALVILIO_GameView.Character_Buy_Coins != null)
        {
            // The cost is indexed through charDisplayMapping, while ownership uses the raw centre
            // index, so both arrays must agree with that mapping.
            Price.text = CALVILIO_GameView.Character_Buy_Coins[CALVILIO_GameView.charDisplayMapping(CALVILIO_GameView.centre_character)].ToString();
            Price.GetComponentInParent<RectTransform>().transform.localPosition = new Vector2(7.5f, 0);
            Icon.SetActive(true);
        }
		// Runs after both branches, so the coin icon is hidden whenever GetAnimStatus is false,
		// even just after the cost branch showed it.
		if (!pCoinAnim.GetAnimStatus ()) {
			Icon.SetActive (false);
		}

		// Clears any leftover touch hold so the About text starts scrolling again on entry.
		touchHold = false;
    }
    /// <summary>
    /// Keeps the menu in step with shared state every frame: counters and labels, Escape routing,
    /// the scroll lock, the price button, arrows, description and the About auto-scroll.
    /// </summary>
    void Update()
    {
        lifeCountObj.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();
        keyCountObj.text = CALVILIO_Constants.nTotKeysCount.ToString();
        coinCountObj.text = CALVILIO_Constants.nTotNoOfCoins.ToString();
        ShopTxt.text = CALVILIO_Constants.HS_Shop_Name;
        LeaderBoardTxt.text = CALVILIO_Constants.Leaderboard;
        AchievementTxt.text = CALVILIO_Constants.Achievement;
        FreeLivesTxt.text = CALVILIO_Constants.FreeLableName;
        ShareTxt.text = CALVILIO_Constants.Share;
        SettingsTxt.text = CALVILIO_Constants.Settings;
        MoreGamesTxt.text = CALVILIO_Constants.MoreGames;
        AboutTxt.text = CALVILIO_Constants.About;

        // Escape is ignored while the share, settings, nickname, leaderboard-alert or achievement
        // overlays are open. Otherwise it closes the top-most panel in this order: no-internet
        // alert, leaderboard popup, more games, privacy view, About. Only when none of these is
        // open does it leave the menu the way the back button does, always without the click
        // sound.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!CALVILIO_GameView.AllShareAlert.activeInHierarchy && !CALVILIO_GameView.SettingsCanvas.activeInHierarchy && !CALVILIO_GameView.EditNickNameCanvas.activeInHierarchy && !CALVILIO_GameView.LeaderBoardCanvasAlert.activeInHierarchy && !CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy)
            {
                if (CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy)
                {
                    gameViewObj.HS_CloseNoInternetAlert();
                }
                else if (LeaderBoardAnimOBJ.activeInHierarchy)
                {
                    HS_LeaderBoardClose(false);
                }
                else if (CALVILIO_GameView.MoreGamesCanvas.activeInHierarchy)
                {
                    MoreGamesClose(false);
                }
                else if (PrivacyWebView.activeInHierarchy)
                {
                    HS_PrivacyClose();
                }
                else if (AboutTab.activeInHierarchy)
                {
                    HS_CloseAbout(false);
                }
                else
                {
					HS_Menubackbtnevent(false);
                }
            }
        }

        // canScrollInMenuScreen is false while any of these overlays is open or a coin collection
        // animation runs, and true otherwise.
        if (CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy ||
            LeaderBoardAnimOBJ.activeInHierarchy || CALVILIO_GameView.MoreGamesCanvas.activeInHierarchy || pCoinAnim.bCollectAnim || AboutTab.activeInHierarchy ||
            CALVILIO_GameView.SettingsCanvas.activeInHierarchy || CALVILIO_GameView.AllShareAlert.activeInHierarchy || CALVILIO_GameView.LeaderBoardCanvasAlert.activeInHierarchy)
        {
            CALVILIO_GameView.canScrollInMenuScreen = false;
        }
        else
        {
            CALVILIO_GameView.canScrollInMenuScreen = true;
        }


        // Ownership flag 1 with no collection animation shows Ready, and every other case shows
        // the cost. The string comparisons skip rewriting text that is already correct.
        if (CALVILIO_GameView.ready_character_idx[CALVILIO_GameView.centre_character] == 1 && !pCoinAnim.bCollectAnim)
        {
			if (string.Equals (CALVILIO_Constants.Ready, Price.text).Equals (false)) {
				Price.text = CALVILIO_Constants.Ready;
			}
			{
				if (!pCoinAnim.GetAnimStatus ()) {
					Icon.SetActive (false);
				}

				RectTransform priceRectTr = Price.GetComponentInParent<RectTransform> ();
				if (priceRectTr != null) {
					priceRectTr.transform.localPosition = new Vector2 (0, 0.7f);
				}
			}
        }
        else
        {
			// In the cost case the label moves back to (7.5, 0) only when its text changes, while
			// the icon is set active on every frame.
			if (string.Equals (CALVILIO_GameView.Character_Buy_Coins [CALVILIO_GameView.charDisplayMapping (CALVILIO_GameView.centre_character)].ToString (), Price.text).Equals (false)) {
				Price.text = CALVILIO_GameView.Character_Buy_Coins [CALVILIO_GameView.charDisplayMapping (CALVILIO_GameView.centre_character)].ToString ();
				Price.GetComponentInParent<RectTransform> ().transform.localPosition = new Vector2 (7.5f, 0);
			}
			{
				Icon.SetActive(true);
			}

        }
         

        // The left arrow hides at index 0 and the right arrow at array_size - 1; for example, with
        // array_size 5 the right arrow disappears at index 4.
        if (CALVILIO_GameView.centre_character == 0 && MenuScreen_Left.activeInHierarchy)
        {
            MenuScreen_Left.SetActive(false);
        }
        else if (CALVILIO_GameView.centre_character != 0 && !MenuScreen_Left.activeInHierarchy)
        {
            MenuScreen_Left.SetActive(true);
        }
        if (CALVILIO_GameView.centre_character == CALVILIO_GameView.array_size - 1 && MenuScreen_Right.activeInHierarchy)
        {
            MenuScreen_Right.SetActive(false);
        }
        else if (CALVILIO_GameView.centre_character != CALVILIO_GameView.array_size - 1 && !MenuScreen_Right.activeInHierarchy)
        {
            MenuScreen_Right.SetActive(true);
        }

		// The description follows the centred character's display string and is written only when
		// it differs.
		if (string.Equals (CALVILIO_GameView.Character_DisplayString [CALVILIO_GameView.centre_character], Description.text).Equals (false)) {
			Description.text = CALVILIO_GameView.Character_DisplayString [CALVILIO_GameView.centre_character];
		}
        // While no finger is held still, the content climbs 0.9 units per frame and wraps to -480
        // once it passes 325. A full pass from -480 therefore takes ceil(805 / 0.9) = 895 frames.
        if (AboutTab.activeInHierarchy)
        {
            if (Input.touchCount > 0) // is screen touched?
            {
                // Every touch is processed, so the last one in the list decides touchHold. A Moved
                // phase leaves touchHold unchanged. A stationary finger counts as held only while
                // its y equals the y stored at the last Began.
                foreach (Touch touch in Input.touches)
                {
                    pTouchPhase = touch.phase;
                    if (pTouchPhase == TouchPhase.Began) // finger down?
                    {
                        pTouchPositon = touch.position;
                        touchHold = true;
                    }
                    else if (pTouchPhase == TouchPhase.Stationary) // finger stationary?
                    {
                        if (pTouchPositon.y == touch.position.y)
                        {
                            touchHold = true;
                        }
                        else
                        {                           
                            touchHold = false;
                        }
                    }
                    else if (pTouchPhase == TouchPhase.Ended)
                    {
                        touchHold = false; // finger up?
                    }
                }
            }
            else  // no touch
            {
                touchHold = false;
            }
            if (AboutRect.transform.localPosition.y > 325)
            {
                AboutRect.transform.localPosition = new Vector2(AboutRect.transform.localPosition.x, -480);
            }
            if (!touchHold)
            {
                AboutRect.transform.localPosition = new Vector2(AboutRect.transform.localPosition.x, AboutRect.transform.localPosition.y + 0.9f);
            }
        }
    }
    #region event functions
    /// <summary>
    /// Opens the shop on tab 0 with scroll values 570 and 0, hides this menu and sets screen mode 6
    /// before showing the shop canvas.
    /// </summary>
    public void HS_ShopBtn()
    {
        ShopScreenManager.SetCurrentTab(0);
        CALVILIO_GameView.pHero.playSound(6);
        ShopScreenManager.setScrollValInTab(570, 0);
        this.gameObject.SetActive(false);
        CALVILIO_GameView.setScreenMode(6);
        CALVILIO_GameView.ShopScreenCanvas.SetActive(true);
       
       
    }

    /// <summary>
    /// Shows the leaderboard popup and its tint; HS_LeaderBoardClose hides them again.
    /// </summary>
    public void HS_LeaderBoard()
    {
        CALVILIO_GameView.pHero.playSound(6);
        LeaderBoardAnimOBJ.SetActive(true);
        LeaderBoardTint.SetActive(true);
    }
    /// <summary>
    /// Plays the reverse animation and hides the popup one second later through Invoke by method
    /// name, so ForceCloseLeaderBoard must keep its name. Escape passes false to skip the sound.
    /// </summary>
    public void HS_LeaderBoardClose(bool sound = true)
    {
        if (sound)
        {
            CALVILIO_GameView.pHero.playSound(6);
        }
        LeaderBoardAnimOBJ.GetComponent<Animation>().Play("BobbleReverseEffect");
        Invoke("ForceCloseLeaderBoard", 1);
    }
    void ForceCloseLeaderBoard()
    {
        LeaderBoardAnimOBJ.SetActive(false);
        LeaderBoardTint.SetActive(false);
    }

    public void HS_AllShare()
    {
        CALVILIO_GameView.pHero.playSound(6);
        CALVILIO_GameView.AllShareAlert.SetActive(true);
    }

    /// <summary>
    /// Clears both leaderboard click flags and creates the shared leaderboard helper on first use.
    /// When logged in, it shows the board directly. When logged out but online, it clears the
    /// foreground-ad flag, starts a login and asks to show the board right after. When offline, it
    /// shows the no-internet alert.
    /// </summary>
    public void HS_GoogleLeaderBoard()
    {
		CALVILIO_GameView.pHero.playSound(6);
        CALVILIO_GameView.bleaderboardHSbtnClick = false;
        CALVILIO_GameView.bLeaderBoardbtnClick = false;
		if (CALVILIO_GameView.pLeaderBoard == null)
		{
			CALVILIO_GameView.pLeaderBoard = new CALVILIO_LeaderboardAchievements ();
		}
		if (CALVILIO_GameView.pLeaderBoard.isLogInSucess()) {
			CALVILIO_GameView.pLeaderBoard.OnShowLeaderBoard ();
		} else 	if (CALVILIO_GameView.pHero.isConnectedInternet())
        {
            CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
            CALVILIO_GameView.pLeaderBoard.LeaderAchivLogin();
            CALVILIO_GameView.pLeaderBoard.OnShowLeaderBoard();
        }
        else
        {
            CALVILIO_GameView.HS_ShowNoInternetAlert();
        }
    }
    /// <summary>
    /// Sets the FB click flags and clears the leaderboard ones, then asks the game view for scores
    /// with argument 2.
    /// </summary>
    public void HS_FacebookLeaderBoard()
    {
        CALVILIO_GameView.pHero.playSound(6);
        CALVILIO_GameView.bHS_FBbtnClick = true;
        CALVILIO_GameView.bleaderboardHSbtnClick = false;
        CALVILIO_GameView.bFBbtnClick = true;
        CALVILIO_GameView.bLeaderBoardbtnClick = false;
        if (!CALVILIO_GameView.bFB_MsnEnablebtnClick)
        {
        }
        gameViewObj.getScoreFromInternet(2);
    }
    /// <summary>
    /// Uses the same create, login-or-alert flow as HS_GoogleLeaderBoard but opens achievements,
    /// and leaves the click flags untouched.
    /// </summary>
    public void HS_Achievement()
    {
        CALVILIO_GameView.pHero.playSound(6);
		if (CALVILIO_GameView.pLeaderBoard == null) {
			CALVILIO_GameView.pLeaderBoard = new CALVILIO_LeaderboardAchievements ();
		}
		if (CALVILIO_GameView.pLeaderBoard.isLogInSucess()) {
			CALVILIO_GameView.pLeaderBoard.OnShowAchievements ();
		}
		else if (CALVILIO_GameView.pHero.isConnectedInternet())
        {
            CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
            CALVILIO_GameView.pLeaderBoard.LeaderAchivLogin();
            CALVILIO_GameView.pLeaderBoard.OnShowAchievements();
        }
        else
        {
            CALVILIO_GameView.HS_ShowNoInternetAlert();
        }
    }
    /// <summary>
    /// Opens the shop on tab 3 with extra scroll arguments, logs the FreeLives analytics event and
    /// switches the free tab's language.
    /// </summary>
    public void HS_FreeLives()
    {
        CALVILIO_GameView.pHero.playSound(6);
        ShopScreenManager.SetCurrentTab(3);
        ShopScreenManager.setScrollValInTab(30, 0, 0.6f, 3);
        CALVILIO_GameView.setScreenMode(6);
        this.gameObject.SetActive(false);
        CALVILIO_GameView.ShopScreenCanvas.SetActive(true);
        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "FreeLives");
        CALVILIO_GameView.setFreeTabLanguageSwitching();
    }
    /// <summary>
    /// When online, sets bHS_moregames, starts the page load through Coroutiner and shows the
    /// more-games canvas; offline, it shows the no-internet alert. The analytics event is posted in
    /// both cases.
    /// </summary>
    public void HS_MoreGames()
    {
        CALVILIO_GameView.pHero.playSound(6);
        if (CALVILIO_GameView.pHero.isConnectedInternet())
        {
           CALVILIO_GameView.bHS_moregames = true;
            string finalURL = "https://www.google.com/";
            Coroutiner.StartCoroutine(CALVILIO_GameView.pMoregame.LoadUrl(finalURL));
            CALVILIO_GameView.MoreGamesCanvas.SetActive(true);
        }
        else
        {
            CALVILIO_GameView.HS_ShowNoInternetAlert();
        }
        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "MoreGames");

 
    }
    /// <summary>
    /// Undoes HS_MoreGames: closes the web loader, clears bHS_moregames and hides the canvas.
    /// Escape passes false to skip the sound.
    /// </summary>
    public void MoreGamesClose(bool sound = true)
    {
        if (sound)
        {
            CALVILIO_GameView.pHero.playSound(6);
        }
        
        CALVILIO_GameView.pMoregame.OnClose();
        CALVILIO_GameView.bHS_moregames = false;
        CALVILIO_GameView.MoreGamesCanvas.SetActive(false);
    }

    /// <summary>
    /// Leaves the menu without keeping the character being browsed. centre_character returns to
    /// selected_character, the camera angle is rebuilt from playing_character, and that index is
    /// saved. The hero model is swapped if it differs. Control then returns to screen mode 23 or 24
    /// if the menu came from there, otherwise to the home screen in mode 0.
    /// </summary>
    public void HS_Menubackbtnevent(bool sound = true)
    {
        if (sound)
        {
            CALVILIO_GameView.pHero.playSound(6);
        }
        CALVILIO_GameView.bleaderboardHSbtnClick = false;
        CALVILIO_GameView.centre_character = CALVILIO_GameView.selected_character;
        // If ang_btwn_Characters is 20 and HScam_start_angle is 270, this matches the OnEnable
        // formula; for example, index 3 gives 330.
        CALVILIO_GameView.HScam_cur_angle = CALVILIO_GameView.playing_character * CALVILIO_GameView.ang_btwn_Characters + CALVILIO_GameView.HScam_start_angle;
        CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_hero_menu, CALVILIO_GameView.playing_character);
        // _SaveAll follows the _Set so the chosen hero is written out before the screen changes.
        CALVILIO_Preference.getInstance()._SaveAll();
        if (CALVILIO_GameView.pHero.nHeroIndex != CALVILIO_GameView.playing_character)
        {
            CALVILIO_GameView.pHero.changeCharacter(CALVILIO_GameView.playing_character);
        }
        CALVILIO_GameView.pHero.Chase_RobbScene_DataSel();
        if (CALVILIO_GameView.nPrevScreenMode == 23 || CALVILIO_GameView.nPrevScreenMode == 24)
        {
            CALVILIO_GameView.setScreenMode(CALVILIO_GameView.nPrevScreenMode);
            CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.setMP_CanvasData();
        }
        else
        {
            CALVILIO_GameView.setScreenMode(0);
            CALVILIO_GameView.HomeScreenCanvas.SetActive(true);
        }
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts a one-step move to the previous character. It is refused while the angle is exactly
    /// 270 (character 0) or while mov_btn already marks a move. Otherwise it records the source and
    /// target angles, sets mov_btn and resets the move timer and start time.
    /// </summary>
    public void HS_CharLeftBtn()
    {
        if (CALVILIO_GameView.HScam_cur_angle != 20 * 0 + 270 && !CALVILIO_GameView.mov_btn)
        {
            CALVILIO_GameView.pHero.playSound(6);
            CALVILIO_GameView.btn_SourceAngle = CALVILIO_GameView.HScam_cur_angle;
            CALVILIO_GameView.btn_DestinationAngle = CALVILIO_GameView.HScam_cur_angle - CALVILIO_GameView.ang_btwn_Characters;
            CALVILIO_GameView.mov_btn = true;
            CALVILIO_GameView.HScam_move_tym = 0f;
            CALVILIO_GameView.HSbtn_start_tym = Time.time;
        }
    }
    /// <summary>
    /// Mirror of HS_CharLeftBtn, refused at the last character, whose angle is 20 * (array_size -
    /// 1) + 270 (for example, 350 for array_size 5); it adds ang_btwn_Characters instead of
    /// subtracting it.
    /// </summary>
    public void HS_CharRightBtn()
    {
        if (CALVILIO_GameView.HScam_cur_angle != (20 * (CALVILIO_GameView.array_size - 1)) + 270 && !CALVILIO_GameView.mov_btn)
        {
            CALVILIO_GameView.pHero.playSound(6);
            CALVILIO_GameView.btn_SourceAngle = CALVILIO_GameView.HScam_cur_angle;
            CALVILIO_GameView.btn_DestinationAngle = CALVILIO_GameView.HScam_cur_angle + CALVILIO_GameView.ang_btwn_Characters;
            CALVILIO_GameView.mov_btn = true;
            CALVILIO_GameView.HScam_move_tym = 0f;
            CALVILIO_GameView.HSbtn_start_tym = Time.time;
        }
    }
    /// <summary>
    /// True only in screen mode 23 while the multiplayer manager's play-button flag is set.
    /// </summary>
    public bool isMP_PlayBtnClicked()
    {
        if (CALVILIO_GameView.nScreenMode == 23 && CALVILIO_GameView.pMultiplayerManager.bMP_PlayBtnClicked)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// In mode 23 this does nothing while the game start timer runs. In mode 24, if not all players
    /// are complete or the game-over delay is running, and the finished button was already clicked,
    /// it shows the exit alert and stops. Otherwise mode 24 destroys the timer and multiplayer
    /// manager, clears the player list and creates a fresh manager before the shop opens.
    /// </summary>
    public void HS_LifeAdd()
    {
        if (CALVILIO_GameView.nScreenMode == 23)
        {
            if (CALVILIO_MultiplayerManager.bGameStartTimer)
            {
                return;
            }
        }
        if (CALVILIO_GameView.nScreenMode == 24 && CALVILIO_MP_NetworkManager.bIsAllPlayerComplete == false || (CALVILIO_GameView.nScreenMode == 24 && CALVILIO_GameView.pMultiplayerManager.bGameOverDelay) )
        {
            if (CALVILIO_GameView.bMP_GameOverFinishedBtnClick)
            {
                CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas.SetActive(true);
                return;
            }
        }
        if (CALVILIO_GameView.nScreenMode == 24)
        {
            CALVILIO_GameView.pMultiplayerManager.destroyTimer();
            CALVILIO_GameView.pMultiplayerManager.destroyMP_Manager();
            CALVILIO_MP_NetworkManager.players.Clear();
            CALVILIO_GameView.pMultiplayerManager.createMP_Manager();
            CALVILIO_GameView.bMP_GameOverFinishedBtnClick=false;
        }
        CALVILIO_GameView.pHero.playSound(6);
        // The second scroll argument picks the spot per entry point: 502.1296 for lives, 322.5917
        // for keys and 0 for coins.
        ShopScreenManager.setScrollValInTab(570, 502.1296f);
        ShopScreenManager.SetCurrentTab(0);
        CALVILIO_GameView.setScreenMode(6);
        CALVILIO_GameView.MenuScreenCanvas.SetActive(false);
        CALVILIO_GameView.ShopScreenCanvas.SetActive(true);
        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "AddLife");
    }
    /// <summary>
    /// Same guards and multiplayer reset as HS_LifeAdd; only the scroll value and the analytics
    /// label differ.
    /// </summary>
    public void HS_KeyAdd()
    {
        if (CALVILIO_GameView.nScreenMode == 23)
        {
            if (CALVILIO_MultiplayerManager.bGameStartTimer)
            {
                return;
            }
        }
        if (CALVILIO_GameView.nScreenMode == 24 && CALVILIO_MP_NetworkManager.bIsAllPlayerComplete == false || (CALVILIO_GameView.nScreenMode == 24 && CALVILIO_GameView.pMultiplayerManager.bGameOverDelay))
        {
            if (CALVILIO_GameView.bMP_GameOverFinishedBtnClick)
            {
                CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas.SetActive(true);
                return;
            }
        }
        if (CALVILIO_GameView.nScreenMode == 24)
        {
            CALVILIO_GameView.pMultiplayerManager.destroyTimer();
            CALVILIO_GameView.pMultiplayerManager.destroyMP_Manager();
            CALVILIO_MP_NetworkManager.players.Clear();
            CALVILIO_GameView.pMultiplayerManager.createMP_Manager();
            CALVILIO_GameView.bMP_GameOverFinishedBtnClick = false;
        }
        CALVILIO_GameView.pHero.playSound(6);
        ShopScreenManager.setScrollValInTab(570, 322.5917f);
        ShopScreenManager.SetCurrentTab(0);
        CALVILIO_GameView.setScreenMode(6);
        CALVILIO_GameView.MenuScreenCanvas.SetActive(false);
        CALVILIO_GameView.ShopScreenCanvas.SetActive(true);
        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "AddKey");
    }
    /// <summary>
    /// Same guards and multiplayer reset as HS_LifeAdd, with scroll value 0 and the AddCoin
    /// analytics label.
    /// </summary>
    public void HS_CoinAdd()
    {

        if (CALVILIO_GameView.nScreenMode == 23 )
        {
            if (CALVILIO_MultiplayerManager.bGameStartTimer)
            {
                return;
            }
        }
        if (CALVILIO_GameView.nScreenMode == 24 && CALVILIO_MP_NetworkManager.bIsAllPlayerComplete == false || (CALVILIO_GameView.nScreenMode == 24 && CALVILIO_GameView.pMultiplayerManager.bGameOverDelay))
        {
            if (CALVILIO_GameView.bMP_GameOverFinishedBtnClick)
            {
                CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas.SetActive(true);
                return;
            }
        }
        if (CALVILIO_GameView.nScreenMode == 24)
        {
            CALVILIO_GameView.pMultiplayerManager.destroyTimer();
            CALVILIO_GameView.pMultiplayerManager.destroyMP_Manager();
            CALVILIO_MP_NetworkManager.players.Clear();
            CALVILIO_GameView.pMultiplayerManager.createMP_Manager();
            CALVILIO_GameView.bMP_GameOverFinishedBtnClick = false;
        }
        CALVILIO_GameView.pHero.playSound(6);
        ShopScreenManager.setScrollValInTab(570, 0);
        ShopScreenManager.SetCurrentTab(0);
        CALVILIO_GameView.setScreenMode(6);
        CALVILIO_GameView.MenuScreenCanvas.SetActive(false);
        CALVILIO_GameView.ShopScreenCanvas.SetActive(true);
        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "AddCoin");
    }
    /// <summary>
    /// Shows the About panel and its scroll content. When pHero.bTestingTeamPurpose is set, each
    /// opening also adds 1000000 coins, 100 keys and 100 lives, and writes the coin and key totals
    /// to preferences without calling _SaveAll.
    /// </summary>
    public void HS_About()
    {
        CALVILIO_GameView.pHero.playSound(6);
        AboutTab.SetActive(true);
        AboutRect.gameObject.SetActive(true);
        if (CALVILIO_GameView.pHero.bTestingTeamPurpose)
        {
            CALVILIO_Constants.nTotNoOfCoins = CALVILIO_Constants.nTotNoOfCoins + 1000000;
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
            CALVILIO_Constants.nTotKeysCount = CALVILIO_Constants.nTotKeysCount + 100;
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
            CALVILIO_GameView.pHero.pCalviLio_LifeCalc.forceAddLifeCount(100);
        }
    }
    /// <summary>
    /// Ignored while the privacy view is open, which keeps the About panel under it. Otherwise it
    /// plays the disappear animation and deactivates the panel after 1.1 s through Invoke by name,
    /// so HS_AboutClose must keep its name.
    /// </summary>
    public void HS_CloseAbout(bool sound = true)
    {
		if (PrivacyWebView.activeInHierarchy) {
			return;
		}
        if (sound)
        {
            CALVILIO_GameView.pHero.playSound(6);
        }
        AboutAnim.Play("AlertDisappearToBottom");
        Invoke("HS_AboutClose", 1.1f);
    }
    public void HS_AboutClose()
    {
        AboutTab.SetActive(false);
    }

    /// <summary>
    /// Acts on the centred character. If it is owned, it leaves through HS_Menubackbtnevent. If it
    /// is affordable, it marks it owned, deducts the cost, logs the purchase and starts the coin
    /// animation. If it is unowned and too costly, it opens the shop with nPurchaseType 0. In every
    /// case the ownership string and the coin total are then saved.
    /// </summary>
    public void HS_BuyCharacter()
    {
        if (CALVILIO_GameView.ready_character_idx[CALVILIO_GameView.centre_character] == 1)
        {
            HS_Menubackbtnevent();
        }
        else if ((CALVILIO_GameView.Character_Buy_Coins[CALVILIO_GameView.charDisplayMapping(CALVILIO_GameView.centre_character)] <= CALVILIO_Constants.nTotNoOfCoins) && CALVILIO_GameView.ready_character_idx[CALVILIO_GameView.centre_character] != 1)
        {
            CALVILIO_GameView.pHero.playSound(6);
            CALVILIO_GameView.ready_character_idx[CALVILIO_GameView.centre_character] = 1;
            // For example, 500 coins and a cost of 300 leave 200; the cost compared and the cost
            // deducted come from the same mapped index.
            CALVILIO_Constants.nTotNoOfCoins = CALVILIO_Constants.nTotNoOfCoins - CALVILIO_GameView.Character_Buy_Coins[CALVILIO_GameView.charDisplayMapping(CALVILIO_GameView.centre_character)];
            CALVILIO_GameView.pHero.post_Analytics_CharacterPurchase(CALVILIO_GameView.centre_character);
			Sprite pCollectionImg = CALVILIO_GameView.pHero.Coin_Img;
			Vector3 pStartScale = new Vector3 (0.5f, 0.5f, 0.5f);
			Vector3 midScale = new Vector3 (0.6f, 0.6f, 0.6f);
			Vector3 pEndScale=new Vector3 (0.7f, 0.7f, 0.7f);
			// Plays a world-space coin animation on this canvas with fixed anchors, scales going
			// 0.5, 0.6 and 0.7, and fixed timing and count arguments. OnEnable and Update show
			// Ready only while bCollectAnim is false.
			pCoinAnim.SetCanvas_CollectionAnimData_WorldSpace (this.gameObject, Vector2.zero, Vector2.zero, new Vector2 (-24.9f, 87.2f), new Vector2 (0.6793202f, 0.9585833f), new Vector2 (0.3455583f, 0.8f), new Vector2 (0.5f, 0.5f), pStartScale, midScale, pEndScale, 1.0f, 0.2f, pCollectionImg,35,35,10);
        }
        else if (CALVILIO_GameView.ready_character_idx[CALVILIO_GameView.centre_character] == 0)
        {
            CALVILIO_GameView.pHero.playSound(6);
            ShopScreenManager.setScrollValInTab(570, 0);
            ShopScreenManager.SetCurrentTab(0);
            CALVILIO_GameView.setScreenMode(6);
            CALVILIO_GameView.nPurchaseType = 0;
            CALVILIO_GameView.MenuScreenCanvas.SetActive(false);
            CALVILIO_GameView.ShopScreenCanvas.SetActive(true);
        }
 
        // Flags are stored in display order: slot charDisplayMapping(i) receives flag i, so the
        // mapping must give indexes below 13. Slots that no character fills stay null and join as
        // empty text; for example, flags 1, 0, 1 with an identity mapping produce 1~0~1 followed
        // by ten more tildes.
        string[] heroPurchase = new string[13];
        for (int i = 0; i < CALVILIO_GameView.array_size; i++)
        {
            int idx = CALVILIO_GameView.charDisplayMapping(i);
            heroPurchase[idx] = CALVILIO_GameView.ready_character_idx[i].ToString();
        }
        string getReady_Character_Idx_string = string.Empty;
        for (int j = 0; j < heroPurchase.Length; j++)
        {
            if (j == 0)
            {
                getReady_Character_Idx_string = getReady_Character_Idx_string + heroPurchase[j];
            }
            else
            {
                getReady_Character_Idx_string = getReady_Character_Idx_string + "~" + heroPurchase[j];
            }
        }
        // The joined string and the coin total are saved on every call, including when nothing was
        // bought.
        CALVILIO_Preference.getInstance()._Set<string>(CALVILIO_Constants.playerPref_hero_purchase, getReady_Character_Idx_string);
        CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
        CALVILIO_Preference.getInstance()._SaveAll();
    }
    /// <summary>
    /// While the settings canvas is open, Update ignores Escape and locks scrolling.
    /// </summary>
    public void HS_SettingsBtn()
    {
        CALVILIO_GameView.pHero.playSound(6);
        CALVILIO_GameView.SettingsCanvas.SetActive(true);
    }

    /// <summary>
    /// Requests scores with argument 2 and shows the leaderboard alert, which also locks scrolling
    /// and blocks Escape.
    /// </summary>
    public void HS_FBLeaderboardBtn()
    {
        CALVILIO_GameView.pHero.playSound(6);
        gameViewObj.getScoreFromInternet(2);

        CALVILIO_GameView.LeaderBoardCanvasAlert.SetActive(true);
    }
	/// <summary>
	/// Refuses a second open while the view is active. Online, it shows the web view and loads the
	/// policy page through the same loader as more games; offline, it shows the no-internet alert.
	/// </summary>
	public void HS_PrivacyPolicy()
	{
		if (PrivacyWebView.activeInHierarchy) {
			return;
		}
		CALVILIO_GameView.pHero.playSound (6);
		if (CALVILIO_GameView.pHero.isConnectedInternet()) {
			PrivacyWebView.SetActive (true);
			string url = "https://privacy.example/fb/app_privacy_policy_noscores.html";
			Coroutiner.StartCoroutine (CALVILIO_GameView.pMoregame.LoadUrl (url));
		} 
		else 
		{
			CALVILIO_GameView.HS_ShowNoInternetAlert ();
		}
	}
	/// <summary>
	/// Closes the shared web loader and hides the privacy view; Escape reaches this before the
	/// About panel.
	/// </summary>
	public void HS_PrivacyClose()
	{
		CALVILIO_GameView.pHero.playSound (6);
		CALVILIO_GameView.pMoregame.OnClose ();
		PrivacyWebView.SetActive(false);
	}

    #endregion
}
