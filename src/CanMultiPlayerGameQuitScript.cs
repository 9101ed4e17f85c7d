/*
 * Runs a leave-game confirmation for multiplayer matches, with a countdown that starts once the
 * opening animation on ParentObj stops and resumes the match after about four seconds. Escape also
 * resumes, Quit ends the match through CALVILIO_MP_Timer, and the dialog hides itself once
 * multiplayer mode is off. bIsAnimFinish is cleared on every enable and disable, so each showing
 * restarts the countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CanMultiPlayerGameQuitScript : MonoBehaviour
{
    GameObject ParentObj;
    TextMeshProUGUI OkTxt, CancelTxt, WaitSecTxt;
    /// <summary>
    /// Static so that isAnimFinished can read it without an instance; the most recent Awake sets
    /// it.
    /// </summary>
    static Animation PauseAlertAnim = null;
    double dAlertShownTime;
    bool bIsAnimFinish;
    Text QuitTitle;
    void Awake()
    {
        ParentObj = transform.Find("ParentObj").transform.Find("ConfirmQuit").gameObject;
        QuitTitle = ParentObj.transform.Find("QuitTitle").GetComponent<Text>();
        OkTxt = ParentObj.transform.Find("QuitOk").transform.Find("OkTxt").GetComponent<TextMeshProUGUI>();
        CancelTxt = ParentObj.transform.Find("QuitCancel").transform.Find("CancelTxt").GetComponent<TextMeshProUGUI>();
        WaitSecTxt = ParentObj.transform.Find("WaitSec").transform.Find("Text").GetComponent<TextMeshProUGUI>();
        PauseAlertAnim = transform.Find("ParentObj").GetComponent<Animation>();
    }

    void OnDisable()
    {
        bIsAnimFinish = false;
    }

    void OnEnable()
    {
        QuitTitle.text = CALVILIO_Constants.AreYouLeave;
        OkTxt.text = CALVILIO_Constants.Yes;
        CancelTxt.text = CALVILIO_Constants.No;
        WaitSecTxt.text = string.Empty;
        bIsAnimFinish = false;

    }

    void closeQuitCancelAfterTIme()
    {
        gameObject.SetActive(false);
    }

    public void Quit()
    {
        // Quit does nothing while the dialog animation is playing.
        if (PauseAlertAnim != null && PauseAlertAnim.isPlaying == true)
            return;


        CALVILIO_GameView.pHero.playSound(6, 1f, false);
        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode == true)
        {
            CALVILIO_MP_Timer.CanMpGameQuit();
            gameObject.SetActive(false);
        }
    }

    public static bool isAnimFinished()
    {
        if (PauseAlertAnim.isPlaying == true)
            return false;
        return true;
    }

    public void Resume(bool sound = true)
    {
        if (sound)
            CALVILIO_GameView.pHero.playSound(6, 1f, false);

        CALVILIO_GameView.MP_ResumeButtonEvents();
    }

    void Update()
    {
        // The countdown starts from the first frame in which the animation is found stopped.
        if (bIsAnimFinish == false && PauseAlertAnim.isPlaying == false)
        {
            bIsAnimFinish = true;
            dAlertShownTime = Time.time;

        }

        if (PauseAlertAnim.isPlaying == false)
        {
            if (Input.GetKeyUp(KeyCode.Escape) && !CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy)
            {
                Resume(false);
            }
            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode == false)
            {
                gameObject.SetActive(false);
            }

            // Whole seconds left, truncated: at 1.3 s elapsed the value is 3.7, shown as ( 3 );
            // once more than 4 s have passed it is 0 and Resume runs.
            double dDispInt = (int)(5d - (Time.time - dAlertShownTime));

            if (dDispInt > 0)
            {
                WaitSecTxt.text = "( " + dDispInt + " )";
            }
            else
            {
                Resume(false);
            }

        }
    }
}
