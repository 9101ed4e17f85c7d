using UnityEngine;

/// <summary>
/// The robber's animation state, like CALVILIO_AnimStatesCntrler does for the hero: the state
/// goes to the animator's "AnimState" every frame, and the animation events end the actions.
/// </summary>
public class CALVILIO_AIPlayerAnimStateCtrl : MonoBehaviour
{
    public int nHeroAnimState;
    public Animator AIHeroAnimator;
    float fSnatchStrtTime = -1f;

    void Awake()
    {
        AIHeroAnimator = GetComponent<Animator>();
    }

    void Update()
    {
        // The snatch (29) takes the bag from the heroine; one second later the robber runs off.
        if (nHeroAnimState == 29 && !CALVILIO_Hero.bAIplayerStart && !CALVILIO_Hero.bPauseButton)
        {
            if (fSnatchStrtTime < 0)
                fSnatchStrtTime = Time.time;
            if (Time.time - fSnatchStrtTime >= 0.5f)
                CALVILIO_Hero.bBagInHeroinHand = true;
            if (Time.time - fSnatchStrtTime >= 1f)
                EndOfAnimCheck(29);
        }
        AIHeroAnimator.SetInteger("AnimState", nHeroAnimState);
    }

    /// <summary>
    /// Animation-event handler: 2 and 3 end a jump or slide, 4 ends the bag pick-up and 29 the
    /// snatch; each goes back to running. 6 ends the caught robber's clip (state 16): the bag
    /// may be thrown to the next thief.
    /// </summary>
    public void EndOfAnimCheck(int val)
    {
        if (val == 6)
        {
            CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd = val;
        }
        if (val == 29)
        {
            fSnatchStrtTime = -1f;
            CALVILIO_Hero.bBagInHeroinHand = true;
            CALVILIO_Hero.bAIplayerStart = true;
        }
        if ((val == 2 || val == 3 || val == 4 || val == 29) && !CALVILIO_Hero.bGameOver)
        {
            nHeroAnimState = 1;
        }
    }
}
