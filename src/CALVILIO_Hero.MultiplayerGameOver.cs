/*
 * Handles part of the hero's per-run checks and the multiplayer end of a run. HeroCanThrow looks
 * up the next object ahead on the current path and reports whether the hero is clear of it.
 * findOffsetforPurseandAIinLevelup picks a lane offset relative to the AI player, and
 * AndroidMobileButtonEvents turns the Escape key into a pause. On time-up, MP_TimeUpGameOver puts
 * the hero into the failed state and, one second later through Unity's string-based Invoke, raises
 * the multiplayer game-over event with or without the current score.
 */
using System;
using System.Linq;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    /// <summary>
    /// Returns true when nothing blocks the hero at heroDist: no object is found ahead, the object
    /// is type 6 or 9 (apart from ids 905 and 906), or the hero lies outside its lane span or
    /// distance window. In reverse traversal the lookup distance is measured from the path end, and
    /// the object's offset and distance are mirrored to match.
    /// </summary>
    bool HeroCanThrow(float heroDist)
	{
		bool flag = false;
		float value = 1000f;
		float num = this.offset_Laneoffset;
		this.PlayerObj.objDetInCurPath(this.PlayerObj.currentPathIndex);
		int num2;
		if (!this.PlayerObj.bTraverseReverse)
		{
			num2 = this.PlayerObj.findNxtObjIdBasedDistinFrwdPath(heroDist);
		}
		else
		{
			num2 = this.PlayerObj.findNxtObjIdBasedDistinRevPath(this.PlayerObj.pathLength[this.PlayerObj.currentPathIndex] - heroDist);
		}
		if (num2 != -1)
		{
			if ((this.PlayerObj.pObj.obj[num2].objType != 6 && this.PlayerObj.pObj.obj[num2].objType != 9) || (this.PlayerObj.pObj.obj[num2].objType == 9 && this.PlayerObj.pObj.obj[num2].objID == 906) || this.PlayerObj.pObj.obj[num2].objID == 905)
			{
				num = this.PlayerObj.pObj.obj[num2].fOffset;
				value = this.PlayerObj.pObj.obj[num2].fDistFrmStrtPnt;
				if (this.PlayerObj.bTraverseReverse)
				{
					value = this.PlayerObj.pathLength[this.PlayerObj.currentPathIndex] - value;
					num = -this.PlayerObj.pObj.obj[num2].fOffset;
				}
			}
			else
			{
				flag = true;
			}
		}
		else
		{
			flag = true;
		}
		// For placement type 1 the window is the object's distance plus or minus the player's
		// speed. For example, an object at 50 with speed 10 accepts hero distances 40 to 60, and
		// the lane offset must be within the object's offset plus or minus half its fLength.
		if (!flag && this.PlayerObj.pObj.obj[num2].objPlaceType == 1)
		{
			flag = (flag || (this.PlayerObj.currentPathIndex != this.PlayerObj.pObj.obj[num2].nPathId || this.offset_Laneoffset < num - this.PlayerObj.pObj.obj[num2].fLength / 2f || this.offset_Laneoffset > num + this.PlayerObj.pObj.obj[num2].fLength / 2f || heroDist > value + this.PlayerObj.speed * 1f || heroDist < value - this.PlayerObj.speed * 1f));
		}
		else if (!flag && this.PlayerObj.pObj.obj[num2].objPlaceType == 0)
		{
			// Placement type 0 widens that window by half the object's fWidth on each side, and
			// also counts the hero as clear once it is past the object's far edge.
			flag = (flag || (value + this.PlayerObj.pObj.obj[num2].fWidth / 2f < heroDist || this.PlayerObj.currentPathIndex != this.PlayerObj.pObj.obj[num2].nPathId || this.offset_Laneoffset < num - this.PlayerObj.pObj.obj[num2].fLength / 2f || this.offset_Laneoffset > num + this.PlayerObj.pObj.obj[num2].fLength / 2f || heroDist > value + (this.PlayerObj.speed + this.PlayerObj.pObj.obj[num2].fWidth / 2f) || heroDist < value - (this.PlayerObj.speed + this.PlayerObj.pObj.obj[num2].fWidth / 2f)));
		}
		// Being clear of a type 3 object does not end the search: the check repeats from that
		// object's distance to test the object after it.
		if (flag && num2 != -1 && this.PlayerObj.pObj.obj[num2].objType == 3)
		{
			flag = this.HeroCanThrow(value);
		}
		return flag;
	}

	/// <summary>
	/// Chooses a lane offset from where the AI player and the hero stand relative to centerOffset.
	/// For example, with fTotalOffsetDeviation 4, the AI at the center and the hero at -3 (below
	/// -2), the result is 4. Returns 0 if none of the three comparisons holds.
	/// </summary>
	public float findOffsetforPurseandAIinLevelup()
	{
		float result = 0f;
		if (CALVILIO_AIPlayer.AI_offset_Laneoffset == this.centerOffset)
		{
			if (this.offset_Laneoffset < -this.PlayerObj.fTotalOffsetDeviation / 2f)
			{
				result = this.PlayerObj.fTotalOffsetDeviation;
			}
			else
			{
				result = -this.PlayerObj.fTotalOffsetDeviation;
			}
		}
		else if (CALVILIO_AIPlayer.AI_offset_Laneoffset < this.centerOffset)
		{
			if (this.offset_Laneoffset > -this.PlayerObj.fTotalOffsetDeviation / 2f)
			{
				result = this.PlayerObj.fTotalOffsetDeviation;
			}
			else
			{
				result = this.centerOffset;
			}
		}
		else if (CALVILIO_AIPlayer.AI_offset_Laneoffset > this.centerOffset)
		{
			if (this.offset_Laneoffset < this.centerOffset)
			{
				result = this.centerOffset;
			}
			else
			{
				result = -this.PlayerObj.fTotalOffsetDeviation;
			}
		}
		return result;
	}

	private void AndroidMobileButtonEvents()
	{
		// In multiplayer the pause is handed to CALVILIO_GameView.pauseButtonEvents, and the local
		// pause path below is skipped.
		if (Input.GetKeyUp(KeyCode.Escape) && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && CALVILIO_GameView.nScreenMode == 1)
		{
			CALVILIO_GameView.pauseButtonEvents();
			return;
		}
		// The local pause runs only in screen modes 1 or 21, after the pause alert's animation has
		// finished and while the shop and achievement alerts are hidden.
		if (Input.GetKeyUp(KeyCode.Escape) && (CALVILIO_GameView.nScreenMode == 1 || CALVILIO_GameView.nScreenMode == 21) && PauseAlertScript.isAnimFinished() && !CALVILIO_GameView.ShopScreenCanvas.activeInHierarchy && !CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy && !CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy)
		{
			if (CALVILIO_GameView.BringBackDemoBlue.isActiveAndEnabled)
			{
				CALVILIO_GameView.GreyLayForDemo.enabled = false;
				CALVILIO_GameView.BringBackDemoBlue.enabled = false;
				CALVILIO_GameView.ArrowPicForDemo.enabled = false;
			}
			this.playSound(6, 1f, false);
			bPauseButton = true;
			this.bCanResume = false;
			CALVILIO_GameView.setScreenMode(2);
			CALVILIO_GameView.PauseButtonCanvas.SetActive(false);
			CALVILIO_GameView.PauseAlertCanvas.SetActive(true);
			CALVILIO_Constants.fPauseScreenStrtTime = Time.time;
			// StartPlayback puts the animators into playback mode so they stop advancing while
			// paused. The AI animators are touched only when those players are present.
			CALVILIO_AnimStatesCntrler.HeroAnimator.StartPlayback();
			if (this.isAIplayerAvailable)
			{
				CALVILIO_AIPlayer.pAIPlayerAnimController.AIHeroAnimator.StartPlayback();
			}
			if (this.isSurpriseAiAvailable)
			{
				CALVILIO_SurpriseAIplayer.surpriseAIAnimator.StartPlayback();
			}
			this.isPausedSounds(true);
		}
	}

	/// <summary>
	/// Puts the hero into the time-up failure state: sets the alert text, starts the "looser"
	/// animation 30 percent in, sets the game-over flag, destroys all level objects and shows the
	/// distance-exceeded canvas.
	/// </summary>
	private void MP_SetMissionFailedInCatchMode()
	{
		CALVILIO_GameView.sAlertText = CALVILIO_Constants.TimeUp;
		CALVILIO_GameView.nSizeAlertText = CALVILIO_GameView.nSizeTimeUp;
		this.bMissionManualEnding = true;
		CALVILIO_AnimStatesCntrler.nHeroAnimState = 31;
		CALVILIO_AnimStatesCntrler.HeroAnimator.Play("looser", 0, 0.3f);
		CALVILIO_Hero.bGameOver = true;
		this.PlayerObj.DestroyAllTypesofObjects(false);
		// A held object that cannot be thrown is shrunk to 0.01 scale rather than destroyed, and
		// the pick state is reset so it no longer counts as held.
		if (!CALVILIO_Hero.bPickdObjCanThrow && CALVILIO_Hero.bThrwObjPicked && CALVILIO_Objects.PickedObj_InstanceID != -1)
		{
			CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			CALVILIO_Hero.bThrwObjPicked = false;
			CALVILIO_Objects.PickedObj_InstanceID = -1;
		}
		this.splPower_Hide();
		CALVILIO_Hero.Hero_shadow_projector.SetActive(true);
		CALVILIO_Hero.Hero_shadow_projector1.SetActive(false);
		CALVILIO_GameView.DistanceExceedCanvas.SetActive(true);
	}

	private void MP_TimeUpGameOver(bool _bScore = false)
	{
		// Animation state 7 skips the failure setup, but the game-over canvas is still scheduled.
		if (CALVILIO_AnimStatesCntrler.nHeroAnimState != 7)
		{
			this.MP_SetMissionFailedInCatchMode();
		}
		if (_bScore)
		{
			// Invoke takes the method name as a string, so renaming the target methods breaks this
			// without a compile error.
			base.Invoke("MP_GameoverCanvasSetScore", 1f);
			return;
		}
		base.Invoke("MP_GameoverCanvasSet", 1f);
	}

	private void MP_GameoverCanvasSet()
	{
		// Only game mode 0 reports the current score; other modes pass -1.
		if (this.nGameMode == 0)
		{
			CALVILIO_GameView.MultiplayerGameoverEvent(this.nScore_Current, 0);
			return;
		}
		CALVILIO_GameView.MultiplayerGameoverEvent(-1, 0);
	}

	private void MP_GameoverCanvasSetScore()
	{
		CALVILIO_GameView.MultiplayerGameoverEvent(this.nScore_Current, 0);
	}
    
}
