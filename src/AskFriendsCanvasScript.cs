/*
 * Shows the players in CALVILIO_GameView.listAskLife as checkable rows and sends a Facebook app
 * request asking the checked ones for a life. OnEnable clones a hidden template row for each entry
 * and names each clone by its index, so the other methods can map a row back to its entry;
 * OnDisable destroys the clones. While the panel is open, Update calls CreateFriendList every
 * frame to switch between a login prompt, a loading message, an invite prompt and the filled list.
 * Check flags live on the shared list entries, and the Ask and Check All buttons follow how many
 * are set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class AskFriendsCanvasScript : MonoBehaviour
{
    #region UI Components declaration
    private Button AskBtn, CheckBtn;
    private GameObject FConnectBtn;
    private Text FConnectTxt;
    private GameObject CornerLife;
    private Text LifeCntTxt;
    GameObject FriendList;
    public static GameObject ParentForAskFriendsCloneTab;
    Text Orig_FriendName, ListOfFriendNameTxt;
    Image Orig_State, Orig_TickState, Orig_ProfPic, ListOfState, ListOfTickState, ListOfProfPic;
    public Sprite TickImg, WithoutTickImg;

    #endregion

    //variables for friend list
    GameObject ObjToBeCloned;
    GameObject Contents;
    GameObject MasterObj;
    static CALVILIO_GameView gameViewObj;
    Text statusText, askFriendsHeadingText, askText, checkAllText;
    public Font loadingFont, DescFont;

    //animation
    static Animation currAnim;


    /// <summary>
    /// One clone per listAskLife entry, at the same index; OnDisable walks this array to destroy
    /// them, so it is sized even when no rows are made.
    /// </summary>
    GameObject[] listObj;
    void Awake()
    {
        // Every lookup here uses fixed child names, so renaming an object in the panel hierarchy
        // breaks this method.
        MasterObj = transform.Find("MasterObj").gameObject;

        // Kept static; CreateFriendList waits for this animation to stop before it shows the list.
        currAnim = MasterObj.GetComponent<Animation>();
        statusText = MasterObj.transform.Find("StatusText").GetComponent<Text>();

        //contents
        Contents = MasterObj.transform.Find("FriendsListScroll").transform.Find("Contents").gameObject;

        //obj to be cloned
        ObjToBeCloned = Contents.transform.Find("ObjToBeCloned").gameObject;
        // The template stays hidden so that only its clones appear in the list.
        ObjToBeCloned.SetActive(false);

        // Needs an object tagged Player that carries CALVILIO_GameView, whose methods receive the
        // Facebook callbacks below.
        gameViewObj = GameObject.FindGameObjectWithTag("Player").GetComponent<CALVILIO_GameView>();

        //ask btn
        askText = MasterObj.transform.Find("AskBtn").GetComponentInChildren<Text>();
        AskBtn = MasterObj.transform.Find("AskBtn").GetComponent<Button>();

        //check all
        checkAllText = MasterObj.transform.Find("CheckAll").GetComponentInChildren<Text>();
        CheckBtn = MasterObj.transform.Find("CheckAll").GetComponent<Button>();

        //fconnect
        FConnectBtn = MasterObj.transform.Find("FConnectBtn").gameObject;
        FConnectTxt = FConnectBtn.transform.Find("FConnectTxt").GetComponent<Text>();
        CornerLife = FConnectBtn.transform.Find("HeartCorner").gameObject;
        LifeCntTxt = CornerLife.transform.Find("LifeCnt").GetComponent<Text>();

        //heading
        askFriendsHeadingText = MasterObj.transform.Find("AskFriendsBG").GetComponentInChildren<Text>();

    }

    void OnEnable()
    {
        askText.text = CALVILIO_Constants.Ask;
        checkAllText.text = CALVILIO_Constants.CheckAll;
        askFriendsHeadingText.text = CALVILIO_Constants.AskLife;

        FConnectBtn.transform.localPosition = new Vector2(0f, -16.1f);
        statusText.enabled = true;
        // Moves the scroll content back to its origin so a reopened panel starts at the first row.
        Contents.transform.localPosition = new Vector2(0f, 0f);
        // Sized before the online check so OnDisable always has an array to walk; after an offline
        // open it holds only nulls.
        listObj = new GameObject[CALVILIO_GameView.listAskLife.Count];
        if (CALVILIO_GameView.pHero.isConnectedInternet())
        {
            // Rows are built only if the device is online when the panel opens; if the connection
            // returns later, CreateFriendList finds no rows and skips each index.
            for (int i = 0; i < CALVILIO_GameView.listAskLife.Count; i++)
            {
                listObj[i] = Instantiate(ObjToBeCloned) as GameObject;
                listObj[i].transform.SetParent(Contents.transform);
                // The index name is how ListBtnClick, HS_CheckAll and CreateFriendList find the
                // entry that belongs to a row.
                listObj[i].name = i.ToString();
                listObj[i].SetActive(true);
                // SetParent keeps the world scale by default, so the local scale is set back to
                // one after parenting.
                listObj[i].transform.localScale = Vector3.one;

                // Every open starts with nothing checked, so the tick below is the empty sprite.
                CALVILIO_GameView.listAskLife[i].bCheckbox = false;

                ListOfFriendNameTxt = listObj[i].transform.Find("friendName").GetComponent<Text>();
                ListOfState = listObj[i].transform.Find("CheckBox").GetComponent<Image>();
                ListOfTickState = listObj[i].transform.Find("TickCheckBox").GetComponent<Image>();
                if (CALVILIO_GameView.listAskLife[i].bCheckbox == true)
                {
                    ListOfTickState.sprite = TickImg;
                }
                else
                {
                    ListOfTickState.sprite = WithoutTickImg;
                }

                GameObject g1 = Contents.transform.Find(i.ToString()).gameObject;
                ListOfProfPic = g1.transform.Find("DP_Pic").GetComponent<Image>();
                // Users missing from the Facebook friends info get the literal name Player.
                if (CALVILIO_GameView.pFacebook.UserFrndsInfo != null && CALVILIO_GameView.pFacebook.UserFrndsInfo.ContainsKey(CALVILIO_GameView.listAskLife[i].userID))
                {
                    ListOfFriendNameTxt.text = CALVILIO_GameView.pFacebook.UserFrndsInfo[CALVILIO_GameView.listAskLife[i].userID].userName;
                }
                else
                {
                    ListOfFriendNameTxt.text = "Player";
                }

                // The cached texture becomes a sprite covering its full size with a bottom-left
                // pivot; rows with no cached picture keep the template's image.
                if (CALVILIO_GameView.userProfilePicDict != null && CALVILIO_GameView.listAskLife[i].userID != null && CALVILIO_GameView.userProfilePicDict.ContainsKey(CALVILIO_GameView.listAskLife[i].userID))
                    ListOfProfPic.sprite = Sprite.Create((Texture2D)CALVILIO_GameView.userProfilePicDict[CALVILIO_GameView.listAskLife[i].userID], new Rect(0, 0, CALVILIO_GameView.userProfilePicDict[CALVILIO_GameView.listAskLife[i].userID].width, CALVILIO_GameView.userProfilePicDict[CALVILIO_GameView.listAskLife[i].userID].height), Vector2.zero);
            }
            // Nothing is checked yet, so Check All is usable and Ask stays off until ListBtnClick
            // or HS_CheckAll sets a flag.
            CheckBtn.interactable = true;
            AskBtn.interactable = false;
        }
        else
        {
            // Offline at open: the buttons and the list are hidden and only the centred
            // no-internet message shows.
            CheckBtn.gameObject.SetActive(false);
            AskBtn.gameObject.SetActive(false);
            Contents.SetActive(false);
            statusText.transform.localPosition = new Vector2(0f, 0f);
            statusText.text = CALVILIO_Constants.NoInternet;
            statusText.enabled = true;
        }
    }

    void OnDisable()
    {
        // All clones were renamed to indices, so the name test only spares the template; null
        // slots come from an offline open.
        foreach (GameObject g in listObj)
        {
            if (g != null && string.Compare("ObjToBeCloned", g.name) != 0)
                Destroy(g);
        }
    }

    void Update()
    {
        // Escape is ignored while the achievement alert is up; otherwise it closes the no-internet
        // alert if that is showing, and closes this panel silently if it is not.
        if (Input.GetKeyUp(KeyCode.Escape) && !CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy)
        {
            if (CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy)
                gameViewObj.HS_CloseNoInternetAlert();
            else
                HS_CloseAlert(false);
        }

        // Runs every frame, so the panel follows login, friend-list loading and connection changes
        // while it is open.
        if (CALVILIO_GameView.pHero.isConnectedInternet())
            CreateFriendList();
        else
        {
            statusText.transform.localPosition = new Vector2(0f, 0f);
            statusText.text = CALVILIO_Constants.NoInternet;
            if (statusText.enabled == false)
                statusText.enabled = true;
        }
    }

    /// <summary>
    /// Chooses one of four states: not logged in shows the Facebook connect button; logged in with
    /// the friend list still loading shows Loading; a loaded list with fewer than two fbList
    /// entries shows an invite prompt; otherwise the rows are shown and refreshed.
    /// </summary>
    public void CreateFriendList()
    {
        if (CALVILIO_GameView.pFacebook.isFBLoginSucess() == false)
        {
            if (Contents.activeInHierarchy)
                Contents.SetActive(false);
            CornerLife.SetActive(false);
            CheckBtn.gameObject.SetActive(false);
            AskBtn.gameObject.SetActive(false);

            FConnectTxt.text = CALVILIO_Constants.FbConnect;
            FConnectBtn.SetActive(true);


            if (statusText.font != DescFont)
                statusText.font = DescFont;
            statusText.fontSize = 12;
            statusText.resizeTextMaxSize = 16;
            statusText.transform.localPosition = new Vector2(0f, 48f);
            statusText.text = CALVILIO_Constants.LoginFBContinue;
            statusText.color = Color.white;
            if (statusText.enabled == false)
                statusText.enabled = true;
        }
        else
        {
            FConnectBtn.SetActive(false);
            if (CALVILIO_GameView.isFbFriendListCompleted == true)
            {

                if (!CheckBtn.gameObject.activeInHierarchy)
                {
                    CheckBtn.gameObject.SetActive(true);
                    AskBtn.gameObject.SetActive(true);
                }
                // The list is shown only after the panel animation has stopped playing.
                if (!Contents.activeInHierarchy && !currAnim.isPlaying)
                    Contents.SetActive(true);
                if (statusText.enabled == true)
                    statusText.enabled = false;

                // Count - 1 > 0 needs at least two entries, so a count of 1 falls through to the
                // invite branch below.
                if (CALVILIO_GameView.fbList != null && CALVILIO_GameView.fbList.Count - 1 > 0)
                {
                    for (int i = 0; i < CALVILIO_GameView.listAskLife.Count; i++)
                    {
                        // The rows are those OnEnable created for each listAskLife index; none were
                        // created when the panel opened offline.
                        Transform rowT = Contents.transform.Find(i.ToString());
                        if (rowT == null)
                            continue;
                        GameObject g1 = rowT.gameObject;
                        ListOfProfPic = g1.transform.Find("DP_Pic").GetComponent<Image>();
                        ListOfFriendNameTxt = g1.transform.Find("friendName").GetComponent<Text>();
                        // Names here come from fbList by userID and replace the text OnEnable set.
                        ListOfFriendNameTxt.text = CALVILIO_GameView.fbList[CALVILIO_GameView.listAskLife[i].userID].userName;

                        // Because this runs every frame, a new sprite is made only when the row
                        // has none or shows a texture other than the cached one.
                        if (CALVILIO_GameView.userProfilePicDict != null && CALVILIO_GameView.listAskLife[i].userID != null && CALVILIO_GameView.userProfilePicDict.ContainsKey(CALVILIO_GameView.listAskLife[i].userID)
                            && (ListOfProfPic.sprite == null || ListOfProfPic.sprite.texture != CALVILIO_GameView.userProfilePicDict[CALVILIO_GameView.listAskLife[i].userID]))
                            ListOfProfPic.sprite = Sprite.Create((Texture2D)CALVILIO_GameView.userProfilePicDict[CALVILIO_GameView.listAskLife[i].userID], new Rect(0, 0, CALVILIO_GameView.userProfilePicDict[CALVILIO_GameView.listAskLife[i].userID].width, CALVILIO_GameView.userProfilePicDict[CALVILIO_GameView.listAskLife[i].userID].height), Vector2.zero);
                    }
                }
                else
                {
                    // Too few friends: the list is hidden and the connect button is relabelled
                    // Invite, which HS_FacebookBtn handles.
                    CheckBtn.gameObject.SetActive(false);
                    AskBtn.gameObject.SetActive(false);
                    if (Contents.activeInHierarchy)
                        Contents.SetActive(false);
                    if (statusText.font != DescFont)
                        statusText.font = DescFont;
                    statusText.fontSize = 12;
                    statusText.resizeTextMaxSize = 16;
                    statusText.text = CALVILIO_Constants.InviteAndAsk;
                    statusText.color = new Color(0.96f, 0.92f, 0.47f, 1f);
                    statusText.transform.localPosition = new Vector2(0f, 48f);
                    if (statusText.enabled == false)
                        statusText.enabled = true;


                    FConnectTxt.text = CALVILIO_Constants.Invite;
                    CornerLife.SetActive(false);
                    FConnectBtn.SetActive(true);

                }
            }
            else
            {
                // Friend list not loaded yet: a centred Loading message is shown in loadingFont.
                if (Contents.activeInHierarchy)
                    Contents.SetActive(false);
                CheckBtn.gameObject.SetActive(false);
                AskBtn.gameObject.SetActive(false);

                if (statusText.font != loadingFont)
                    statusText.font = loadingFont;
                statusText.fontSize = 12;
                statusText.resizeTextMaxSize = 16;
                statusText.transform.localPosition = new Vector2(0f, 0f);
                statusText.text = CALVILIO_Constants.Loading;
                statusText.color = Color.white;
                if (statusText.enabled == false)
                    statusText.enabled = true;
            }
        }
    }

    /// <summary>
    /// Hides the panel and restores the home screen buttons; Update and HS_SendBtnEvent call it
    /// with the sound off.
    /// </summary>
    public void HS_CloseAlert(bool sound = true)
    {

        if (sound)
            CALVILIO_GameView.pHero.playSound(6, 1f, false);
        HomeScreenManager.Hide8Buttons(false);
        gameObject.SetActive(false);
    }

    public void ListBtnClick()
    {
        CALVILIO_GameView.pHero.playSound(6, 1f, false);
        GameObject currObj = EventSystem.current.currentSelectedGameObject;
        // The selected object is the row clone that OnEnable named with its index.
        int nIndex = int.Parse(currObj.name);
        if (CALVILIO_GameView.listAskLife[nIndex].bCheckbox == true)
        {
            currObj.transform.Find("TickCheckBox").GetComponent<Image>().sprite = WithoutTickImg;
            CALVILIO_GameView.listAskLife[nIndex].bCheckbox = false;
        }
        else
        {
            currObj.transform.Find("TickCheckBox").GetComponent<Image>().sprite = TickImg;
            CALVILIO_GameView.listAskLife[nIndex].bCheckbox = true;

        }

        // All flags are recounted after the toggle: with 3 entries and 2 checked, Ask is on and
        // Check All stays on; checking the third turns Check All off.
        int count = 0;
        for (int i = 0; i < CALVILIO_GameView.listAskLife.Count; i++)
        {
            if (CALVILIO_GameView.listAskLife[i].bCheckbox)
                count++;
        }
        if (count > 0)
            AskBtn.interactable = true;
        else
            AskBtn.interactable = false;
        if (count == CALVILIO_GameView.listAskLife.Count)
            CheckBtn.interactable = false;
        else
            CheckBtn.interactable = true;
    }

    /// <summary>
    /// Sets the flag on every entry, even one without a row, and updates the tick only on rows that
    /// exist.
    /// </summary>
    public void HS_CheckAll()
    {
        CALVILIO_GameView.pHero.playSound(6, 1f, false);
        int count = 0;
        Debug.Log("btn called " + CALVILIO_GameView.listAskLife.Count);
        for (int i = 0; i < CALVILIO_GameView.listAskLife.Count; i++)
        {

            count++;
            CALVILIO_GameView.listAskLife[i].bCheckbox = true;

            Transform rowT = Contents.transform.Find(i.ToString());
            if (rowT == null)
                continue;
            GameObject g1 = rowT.gameObject;
            g1.transform.Find("TickCheckBox").GetComponent<Image>().sprite = TickImg;
        }
        // count ends equal to the list size, so Ask is enabled unless the list is empty; Check All
        // is disabled in either case.
        if (count > 0)
            AskBtn.interactable = true;
        else
            AskBtn.interactable = false;
        CheckBtn.interactable = false;
    }

    public void HS_SendBtnEvent()
    {
        // Collects the userIDs of the checked entries in list order.
        List<string> temp = new List<string>();
        for (int i = 0; i < CALVILIO_GameView.listAskLife.Count; i++)
        {
            if (CALVILIO_GameView.listAskLife[i].bCheckbox == true)
            {
                temp.Add(CALVILIO_GameView.listAskLife[i].userID);
            }
        }

        // The request goes out only if something is checked, but the panel closes either way;
        // gameViewObj's askSucess and askFailed receive the outcome.
        if (temp.Count > 0)
        {
            CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
            CALVILIO_GameView.pFacebook.AppRequestPassToList("Ask Life", "asked a life", temp, "life~Ask~1",
                        new System.Action<List<string>>(gameViewObj.askSucess), new System.Action<int>(gameViewObj.askFailed));
        }
        HS_CloseAlert(false);
    }

    /// <summary>
    /// Offline it shows the no-internet alert; online it logs in, invites, or logs in again,
    /// depending on login state and friend-list permission.
    /// </summary>
    public void HS_FacebookBtn()
    {
        CALVILIO_GameView.pHero.playSound(6, 1f, false);
        if (CALVILIO_GameView.pHero.isConnectedInternet())
        {
            if (CALVILIO_GameView.pFacebook.isFBLoginSucess() == false)
            {
                CALVILIO_GameView.pFacebook.FBLogin(new System.Action(gameViewObj.FBLoginCompleted), new System.Action(gameViewObj.FBLoginFailed));
                CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;

                // In these screen modes, the leaderboard display states are reset to 0 and the
                // loading start time is recorded.
                if (CALVILIO_GameView.nScreenMode == 0 || CALVILIO_GameView.nScreenMode == 12 || CALVILIO_GameView.nScreenMode == 5 || CALVILIO_GameView.nScreenMode == 10)
                {
                    CALVILIO_GameView.nLeaderBoard_Chase_DispState = CALVILIO_GameView.nLeaderBoard_Mission_DispState = 0;
                    CALVILIO_GameView.fLoadingStrtTime = Time.time;
                }
                // After login starts, the panel closes as HS_CloseAlert would, but without the
                // sound.
                HomeScreenManager.Hide8Buttons(false);
                gameObject.SetActive(false);
                CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "FConnect", true);

            }
            else if (CALVILIO_GameView.pFacebook.HaveFrndListPermission)
            {
                // Logged in with friend-list permission: sends an invite that carries the share
                // message and URL.
                CALVILIO_GameView.pFacebook.inviteAppRequest(CALVILIO_Constants.AllShare, CALVILIO_GameView.shareMsg + " " + CALVILIO_GameView.shareURL, "Data",
                    new System.Action<string>(gameViewObj.AppInviteSucess), new System.Action<string>(gameViewObj.AppInviteFailed));
            }
            else
            {
                // Logged in without that permission: sets the invite re-login flag and starts
                // login again.
                CALVILIO_GameView.bInviteReLogin = true;
                CALVILIO_GameView.pFacebook.FBLogin(new System.Action(gameViewObj.FBLoginCompleted), new System.Action(gameViewObj.FBLoginFailed));
            }
        }
        else
        {
            CALVILIO_GameView.HS_ShowNoInternetAlert();
        }
    }
}
