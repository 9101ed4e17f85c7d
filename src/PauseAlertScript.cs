using UnityEngine;

/// <summary>
/// The pause alert. The back key may pause the game only once the alert's open animation has
/// finished, so the alert cannot be stacked while it is still coming in.
/// </summary>
public class PauseAlertScript : MonoBehaviour
{
    /// <summary>
    /// Static so isAnimFinished can read it; the latest instance's Awake sets it.
    /// </summary>
    static Animation PauseAlertAnim = null;

    void Awake()
    {
        PauseAlertAnim = transform.Find("ParentObj").GetComponent<Animation>();
    }

    /// <summary>
    /// True when no alert animation is playing, including before any pause alert exists.
    /// </summary>
    public static bool isAnimFinished()
    {
        return PauseAlertAnim == null || PauseAlertAnim.isPlaying == false;
    }

    /// <summary>
    /// The resume button: the alert hides and the run goes on after the count down
    /// (CALVILIO_Hero.countDownChange).
    /// </summary>
    public void ResumeBtn()
    {
        gameObject.SetActive(false);
        CALVILIO_GameView.pHero.bCanResume = true;
        CALVILIO_Constants.fResumeCountDownStartTime = Time.time;
        CALVILIO_GameView.inst.CountDownCanvas.SetActive(true);
    }
}
