/*
 * Drives the hero's Animator from the shared integer nHeroAnimState and keeps estimated feet and
 * head heights in static fields during running, jumping and sliding. Start resolves the Animator
 * and the player, so it must run before Update uses them. FixedUpdate recomputes the per-frame
 * jump and slide step sizes from the player's height. It also ends kick and throw phases once
 * fKickThrowObjDuration seconds pass since their timestamps. Update moves feetPos and HeadPos by
 * those steps, and EndOfAnimCheck reacts to integer codes by changing state, speeds or sound.
 */
using UnityEngine;
using DG.Tweening;
using System.Linq;

public class CALVILIO_AnimStatesCntrler : MonoBehaviour
{

	public static Animator HeroAnimator;
	public static float feetPos, HeadPos;
	public static int nHeroAnimState;
    public static float fKickAnimFulLen = 0.92f;
    public static float fkickAnimHitLen = 0.72f;
    public static float fKickThrowObjDuration = 1f;
	float fRunnigFeetPos, fRunningHeadPos,fJumpFeetPos,fSlideFeetPos,fSlideHeadpos;
	float fJumpNormalizeTime, fSlideNormalizeTime;
	float fAnimNormStrtTime;
	public static float fjmpFeetPosFrPit;
	float fJumpIncreseFactor, fslideIncreseFactor;
	public static bool bAnimstrtNorTime;
	public static int nGameOverAnimFinshd;
	public static float fkickEnableAnimatorSpd;

    public static double objFlyTrueTime, objMovTrueTime, dThrowObjTrueTime, dThrowObjMovTrueTime;    

    CALVILIO_Hero pHero;

    void Start ()
	{
		
		pHero =GameObject.FindGameObjectWithTag ("Player").GetComponent<CALVILIO_Hero>();
		HeroAnimator = pHero.player.GetComponent<Animator>();
		fjmpFeetPosFrPit = pHero.player.transform.position.y;

		fJumpNormalizeTime = 0.464f;
		fSlideNormalizeTime = 0.526f;

		// Step size is the full rise spread over half the jump's normalized length, scaled down by
		// 100; e.g. with y 0 and HeroHeight 2, 2 / 0.232 / 100 ≈ 0.0862.
		fJumpIncreseFactor = (pHero.player.transform.position.y + CALVILIO_Constants.HeroHeight) / (fJumpNormalizeTime/2) / 100;
		fslideIncreseFactor = (pHero.player.transform.position.y + CALVILIO_Constants.HeroHeight / 4) / (fSlideNormalizeTime/2) / 100;

		fAnimNormStrtTime = 0.3f;
		bAnimstrtNorTime = false;
		nGameOverAnimFinshd = 0;

    }

    void FixedUpdate()
    {
        // Recomputed every physics step so the steps follow the player's current height rather
        // than the height at Start.
        fJumpIncreseFactor = (pHero.player.transform.position.y + CALVILIO_Constants.HeroHeight) / (fJumpNormalizeTime / 2) / 100;
        fslideIncreseFactor = (pHero.player.transform.position.y + CALVILIO_Constants.HeroHeight / 4) / (fSlideNormalizeTime / 2) / 100;
        // Because of the else-if, the moving phase is only checked on steps where the fly phase is
        // not expiring.
        if (CALVILIO_Hero.bkickObjFly == true && (Time.timeSinceLevelLoad - objFlyTrueTime) > fKickThrowObjDuration)
        {
            // An ID of -1 means no kicked object; otherwise the ID is used as an index into
            // dynObjList, so it must be in range.
            if(CALVILIO_Objects.kickObj_InstanceID !=-1 && CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.kickObj_InstanceID).GetComponent<Rigidbody>() !=null)
            {
                CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.kickObj_InstanceID).GetComponent<Rigidbody>().isKinematic = true;
                CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.kickObj_InstanceID).GetComponent<Rigidbody>().freezeRotation = true;
            }           
            CALVILIO_Hero.bkickObjFly = false;
            CALVILIO_Hero.bKickobjCanMove = true;
        }
        else if (CALVILIO_Hero.bKickObjMoving == true && (Time.timeSinceLevelLoad - objMovTrueTime) > fKickThrowObjDuration)
        {
            if(CALVILIO_Objects.kickObj_InstanceID !=-1 && CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.kickObj_InstanceID).GetComponent<Rigidbody>() !=null)
            {
                CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.kickObj_InstanceID).GetComponent<Rigidbody>().isKinematic = true;
                CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.kickObj_InstanceID).GetComponent<Rigidbody>().freezeRotation = true;

            }
            CALVILIO_Hero.bKickObjMoving = false;
            CALVILIO_Hero.bKickobjCanMove = true;
        }

        // Clearing the throw-moving flag takes priority; the picked-object reset in the else
        // branch waits for a step where it does not expire.
        if (CALVILIO_Hero.bThrowObjMoving == true && (Time.timeSinceLevelLoad - dThrowObjMovTrueTime) > fKickThrowObjDuration)
        {
            CALVILIO_Hero.bThrowObjMoving = false;
        }
        else
        {
            if (CALVILIO_Hero.bPickdObjCanThrow == true && (Time.timeSinceLevelLoad - dThrowObjTrueTime) > fKickThrowObjDuration)
            {
                CALVILIO_Hero.bPickdObjCanThrow = false;
                // Resets the picked ID to -1 and the placed position to zero so no stale throw
                // target remains.
                CALVILIO_Objects.PickedObj_InstanceID = -1;
                CALVILIO_Objects.ThrowObj_Placed_Pos = Vector3.zero;
            }
        }
    }
    
    void Update ()
	{
		if (CALVILIO_Hero.bGameOver == false && CALVILIO_Hero.bPauseButton == false) {
        
			// While running, feet, head and the pit reference are reset to the player's current
			// height, giving the baseline that the jump and slide steps start from.
			if (HeroAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Running")) {

				feetPos = pHero.player.transform.position.y;
				HeadPos = pHero.player.transform.position.y + CALVILIO_Constants.HeroHeight;
				fjmpFeetPosFrPit = pHero.player.transform.position.y;


			} else if (HeroAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Jump")) {
				// Heights are not stepped during transitions. The start time is latched once and
				// stays fixed until bAnimstrtNorTime is cleared.
				if (!HeroAnimator.IsInTransition (0)) {
					if (bAnimstrtNorTime == false) {
						fAnimNormStrtTime = HeroAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime;
						bAnimstrtNorTime = true;
					}

					fjmpFeetPosFrPit = pHero.player.transform.position.y + CALVILIO_Constants.HeroHeight;

					// Rises by 4 steps per frame for the first half of the jump span, then falls
					// by 6 steps; e.g. a start of 0.3 rises until normalized time 0.532.
					if (HeroAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime <= (fAnimNormStrtTime + fJumpNormalizeTime / 2)) {
						feetPos = feetPos + fJumpIncreseFactor * 4;
						HeadPos = HeadPos + fJumpIncreseFactor * 4;
					} else {
						feetPos = feetPos - (fJumpIncreseFactor * 6);
						HeadPos = HeadPos - fJumpIncreseFactor * 6;
					}
				}

			} else if (HeroAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Sliding")) {
				if (bAnimstrtNorTime == false) {
					fAnimNormStrtTime = HeroAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime;
					bAnimstrtNorTime = true;
				}
				feetPos = pHero.player.transform.position.y;
				fjmpFeetPosFrPit = pHero.player.transform.position.y;
				// Head drops 5 steps per frame in the first half and climbs 6 per frame after.
				// Both halves clamp it to at most the standing head height.
				if (HeroAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime <= (fAnimNormStrtTime + fSlideNormalizeTime / 2)) {
					if(HeadPos >= (pHero.player.transform.position.y + CALVILIO_Constants.HeroHeight))
					{
						HeadPos = pHero.player.transform.position.y + CALVILIO_Constants.HeroHeight;
					}
					HeadPos = HeadPos - fslideIncreseFactor * 5;
                } else {
					HeadPos = HeadPos + (fslideIncreseFactor * 6);
					if(HeadPos >= (pHero.player.transform.position.y + CALVILIO_Constants.HeroHeight))
					{
						HeadPos = pHero.player.transform.position.y + CALVILIO_Constants.HeroHeight;
					}
				}
			}
		}
		// Set outside the game-over and pause check, so state changes still reach the Animator
		// then.
		HeroAnimator.SetInteger ("AnimState",nHeroAnimState);
    }

	/// <summary>
	/// Codes 1, 2, 3, 5, 49 and 50 are handled; any other value does nothing.
	/// </summary>
	public void EndOfAnimCheck(int val)
	{
		if (val == 1) {
			
			nGameOverAnimFinshd = val;
		}
		else if (val == 2) 
		{
			// In screen mode 0 the hero is forced to Idle, otherwise state 1 unless the game is
			// over.
			CALVILIO_Hero.nUserInput = 0;
			if (CALVILIO_GameView.nScreenMode == 0) {
				HeroAnimator.Play ("Idle", 0);
				nHeroAnimState = 0;
			} else if (CALVILIO_Hero.bGameOver == false) {
				nHeroAnimState = 1;
			}
	    } else if (val == 3) {
            // The picked object is thrown before its flag is cleared and input is reset.
            pHero.Throw_pickedObjects();
            CALVILIO_Hero.bThrwObjPicked = false;
            CALVILIO_Hero.nUserInput = 0;
            if (CALVILIO_GameView.nScreenMode == 0)
            {
                HeroAnimator.Play("Idle", 0);
                nHeroAnimState = 0;
                Debug.Log(" idle aniam ");
            }
            else if (CALVILIO_Hero.bGameOver == false)
            {
                nHeroAnimState = 1;
            }
        }
        else if (val == 5)
        {
            // Switches to state 18, sets hero and AI speeds, plays a sound and triggers the
            // level-up.
            nHeroAnimState = 18;
            pHero.PlayerObj.speed = 2;
            CALVILIO_AIPlayer.AI_PlayerObj.speed = 2.85f;
            pHero.playSound(5, 0.1f, false);
            pHero.Game_LevelUp();
        }
        else if (val == 49)
        {
            HeroAnimator.Play("RunBlend", 0);
        }
        else if (val == 50)
        {
            pHero.playSound(27, 1f, false);
        }
    }
}
