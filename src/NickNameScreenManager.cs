/*
 * Asks the player for a nickname and stores it in PlayerPrefs and in
 * CALVILIO_GameView.strNickName. Spaces are stripped from the field every frame. Submitting an
 * empty name three times, or pressing Escape on an empty field, saves "Guest". When the settings
 * canvas is closed, saving moves on to screen mode 9 in game mode 1; when it is open, saving just
 * closes this screen.
 */
using UnityEngine;
using UnityEngine.UI;


public class NickNameScreenManager : MonoBehaviour {

	private InputField textField;
	private Text headingTxt;
	private Text btnOktext;
	private Text placeHolderText;
	private Button nickNameOkBtn;
	private Animation NickNameAnim;
	/// <summary>
	/// Counts presses of OK made with an empty field. It resets on every enable.
	/// </summary>
	private int buttonClickTimes;
	private GameObject NicnNameHandTap;

	void Awake()
	{
		GameObject nickNameAlert = transform.Find ("MasterObj").gameObject;
		NickNameAnim = nickNameAlert.GetComponent<Animation>();
		textField = nickNameAlert.transform.Find("InputField").GetComponent<InputField>();
		placeHolderText = nickNameAlert.transform.Find("InputField").transform.Find("Placeholder").GetComponent<Text>();
		nickNameOkBtn =  nickNameAlert.transform.Find("Button").GetComponent<Button>();

		headingTxt = nickNameAlert.transform.Find ("Heading").GetComponent<Text> ();
		btnOktext = nickNameAlert.transform.Find ("Button").GetComponentInChildren<Text> ();
		NicnNameHandTap = nickNameAlert.transform.Find ("HandTapAnimationNickName").gameObject;

		buttonClickTimes = 0;

		// Loads any saved name at startup, so that OnEnable can pre-fill the field.
		if (PlayerPrefs.HasKey (CALVILIO_GameView.kGetNickName))
		{
			CALVILIO_GameView.strNickName = PlayerPrefs.GetString (CALVILIO_GameView.kGetNickName, CALVILIO_GameView.strNickName);
		}
	}

	void OnEnable () {
		buttonClickTimes = 0;
		headingTxt.text = CALVILIO_Constants.NickName;
		btnOktext.text = CALVILIO_Constants.OK;
		placeHolderText.text = CALVILIO_Constants.Click+"...";
        if (CALVILIO_GameView.strNickName.Length > 0) {
            textField.text = CALVILIO_GameView.strNickName;
        }

		NicnNameHandTap.SetActive (true);
	}
    
	// Update is called once per frame
	void Update () {

		if(textField.isFocused && NicnNameHandTap.activeInHierarchy){
			NicnNameHandTap.SetActive(false);
		}
		
		// Rewrites the field every frame with its spaces removed, so a stored nickname never
		// contains a space.
		if (textField.text != null)
	    {
		string tmp = textField.text;
        tmp = tmp.Replace(" ", string.Empty);
        textField.text = tmp;
	    }

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if ((CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy == false) &&  (NickNameAnim.isPlaying == false)) {
				
				// Escape on an empty field saves "Guest". After setting screen mode 9, the home
				// canvas is shown again only if the screen mode reads 0.
				if (textField.text.Length <= 0)
                {
                    textField.text = "Guest";
                    CALVILIO_GameView.strNickName = textField.text;
                    PlayerPrefs.SetString(CALVILIO_GameView.kGetNickName, CALVILIO_GameView.strNickName);
                    if (CALVILIO_GameView.SettingsCanvas.activeInHierarchy == false)
                    {
                        CALVILIO_GameView.HomeScreenCanvas.SetActive(false);
                        CALVILIO_GameView.pHero.nGameMode = 1;
                        CALVILIO_GameView.setScreenMode(9);
                        gameObject.SetActive(false);

                        if (CALVILIO_GameView.nScreenMode == 0)
                        {
                            CALVILIO_GameView.HomeScreenCanvas.SetActive(true);
                        }
                    }
                    else
                    {
                        gameObject.SetActive(false);
                    }
                }
				else
				{
					// With a name typed, Escape closes the screen only when it was opened from
					// settings.
					if(CALVILIO_GameView.SettingsCanvas.activeInHierarchy){
						gameObject.SetActive(false);
					}
				}
			}

		}
		
	}


	public void HS_InputVal()
	{
	}

	public void HS_nickNameOk()
	{
		CALVILIO_GameView.pHero.playSound (6, 1.0f, false);

		// Empty presses add to the counter. The first two simply return at the length check
		// further down.
		if( textField.text.Length <= 0 )
        {
			buttonClickTimes += 1;
		}

		// On the third empty press the counter reaches 3, and "Guest" is saved. If settings is
		// open, control falls through with the text now "Guest". Because the key was just written,
		// it then reaches the overwrite branch rather than the first-save branch.
		if( buttonClickTimes > 2)
		{
				textField.text = "Guest";
                CALVILIO_GameView.strNickName = textField.text;
                PlayerPrefs.SetString(CALVILIO_GameView.kGetNickName, CALVILIO_GameView.strNickName);
                if ( CALVILIO_GameView.SettingsCanvas.activeInHierarchy == false)
                {
                    CALVILIO_GameView.HomeScreenCanvas.SetActive(false);
                    CALVILIO_GameView.pHero.nGameMode = 1;
                    CALVILIO_GameView.setScreenMode(9);
                    gameObject.SetActive(false);
                    return;
                }
		}

		if( textField.text.Length <= 0 ) 
        {
            return;
        }
        // First save, when no name key exists yet: this sets the available flag to 1 and posts the
        // success analytics event.
        if (textField.text != null && !textField.text.Equals(string.Empty) && !PlayerPrefs.HasKey(CALVILIO_GameView.kGetNickName)) 
		{
			if (CALVILIO_GameView.SettingsCanvas.activeInHierarchy == false)
			{
				CALVILIO_GameView.HomeScreenCanvas.SetActive(false);
                CALVILIO_GameView.pHero.nGameMode = 1;
                CALVILIO_GameView.setScreenMode(9);
			}

            CALVILIO_GameView.strNickName = textField.text;
		    CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_GameView.kNickNameAvailable, 1);
		    PlayerPrefs.SetString (CALVILIO_GameView.kGetNickName, CALVILIO_GameView.strNickName);
			//ANALYTICS    
			CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("NickNameSuccess", string.Empty, false);


	    }
	    else if (PlayerPrefs.HasKey(CALVILIO_GameView.kGetNickName) && textField.text != null && !textField.text.Equals(string.Empty))
	    {
		    CALVILIO_GameView.strNickName = textField.text;
		    PlayerPrefs.SetString(CALVILIO_GameView.kGetNickName, CALVILIO_GameView.strNickName);
            // Reads the name back from PlayerPrefs right after writing it. "Player" is only the
            // fallback if the key were missing.
            CALVILIO_GameView.strNickName = PlayerPrefs.GetString(CALVILIO_GameView.kGetNickName, "Player");
        }

		gameObject.SetActive (false);
	}
}
