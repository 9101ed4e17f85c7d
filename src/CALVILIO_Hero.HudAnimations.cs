/*
 * Runs per-frame HUD and hero visual effects. It moves sprites or labels along quadratic Bézier
 * curves with immediate-mode GUI, runs a staggered group animation, picks a rendering tier from
 * measured frame rates, and blinks the hero's material near the end of use-key and invisible
 * modes. It also computes direction and distance readouts for the enemy and the bring-back item.
 * CountDownAnimation picks the first tier from a one-second frame count, and
 * FpsBased3dModelUsage_Calc later revises it from accumulated averages. Both apply the tier
 * through FpsBased3dModelUsage, which changes camera, quality and readout timing only when the
 * tier differs from the last one applied.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;
using TMPro;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    /// <summary>
    /// Draws every pending Bézier element and then advances it, so it must run inside a GUI pass
    /// where GUI.DrawTexture is valid. Position and size use the same curve parameter fTime, which
    /// runs from 0 to 1, so an element reaches its target position and end size together.
    /// </summary>
    public void BezierMovement_UiElements()
    {
        for (int i = 0; i < nBezierAnimUIelementCount; i++)
        {
            // Quadratic Bézier: (1-t)²·start + 2(1-t)t·intermediate + t²·target. For example, with
            // t = 0.5, start x = 0, intermediate x = 100 and target x = 200, this gives 0.25·0 +
            // 0.5·100 + 0.25·200 = 100.
            float x1 = (1 - pBezierAnimation.ElementAt(i).fTime) * (1 - pBezierAnimation.ElementAt(i).fTime) * pBezierAnimation.ElementAt(i).StrtPos.x +
               2 * (1 - pBezierAnimation.ElementAt(i).fTime) * pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).IntermediatePos.x +
               pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).TarPos.x;

            float y1 = (1 - pBezierAnimation.ElementAt(i).fTime) * (1 - pBezierAnimation.ElementAt(i).fTime) * pBezierAnimation.ElementAt(i).StrtPos.y +
                     2 * (1 - pBezierAnimation.ElementAt(i).fTime) * pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).IntermediatePos.y +
                     pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).TarPos.y;

            // Width and height use the same blend between start, center and end sizes, so an
            // element can grow toward the middle of its path and shrink at the end.
            float w1 = (1 - pBezierAnimation.ElementAt(i).fTime) * (1 - pBezierAnimation.ElementAt(i).fTime) * pBezierAnimation.ElementAt(i).fstrtWidth +
                      2 * (1 - pBezierAnimation.ElementAt(i).fTime) * pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).fcenterWidth +
                      pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).fendWidth;

            float h1 = (1 - pBezierAnimation.ElementAt(i).fTime) * (1 - pBezierAnimation.ElementAt(i).fTime) * pBezierAnimation.ElementAt(i).fstrtHeight +
                    2 * (1 - pBezierAnimation.ElementAt(i).fTime) * pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).fcenterHeight +
                    pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).fTime * pBezierAnimation.ElementAt(i).fendHeight;

            if (pBezierAnimation.ElementAt(i).pSprite != null)
            {
                // When isSameRatio is set, the rect uses w1 for both sides, which keeps the
                // texture square and ignores the height curve.
                if (!pBezierAnimation.ElementAt(i).isSameRatio)
                {
                    GUI.DrawTexture(new Rect(x1, y1, w1, h1), pBezierAnimation.ElementAt(i).pSprite.texture);
                }
                else
                { GUI.DrawTexture(new Rect(x1, y1, w1, w1), pBezierAnimation.ElementAt(i).pSprite.texture); }
            }
            else{
                // Elements without a sprite draw textToDisplay as an outlined label, and the font
                // size is scaled through ScaleX.
                CALVILIO_GameView.pCalvilio_Lable.DrawLable(new Rect(x1, y1, w1, h1), pBezierAnimation.ElementAt(i).textToDisplay,
                CALVILIO_Constants.Font_TitanOne, (int)CALVILIO_UIcommonFunc.ScaleX(pBezierAnimation.ElementAt(i).fFontSize),
                TextAnchor.MiddleCenter, false, pBezierAnimation.ElementAt(i).textColor, 2, Color.black, Vector2.zero, Color.black, 0, Vector2.zero);
            }
            // Progress advances at twice fAnimSpd per second, so an element with fAnimSpd 0.5
            // finishes in about one second.
            pBezierAnimation.ElementAt(i).fTime = pBezierAnimation.ElementAt(i).fTime + (Time.deltaTime * (pBezierAnimation.ElementAt(i).fAnimSpd * 2));
            
            if (pBezierAnimation.ElementAt(i).fTime >= 1f)
            {
                pBezierAnimation.RemoveAt(i);
                // The cached count is refreshed after removal, so the loop bound follows the
                // shorter list.
                nBezierAnimUIelementCount = pBezierAnimation.Count;
            }
        }
    }

    /// <summary>
    /// Drives all group elements from one shared clock, fBezierGroupAnimTime. Element i gets
    /// duration 2+i, so later elements finish later. Elements are removed only after the clock has
    /// passed the durations checked in the first loop.
    /// </summary>
    public void BezierMovementGroupAnimation()
    {
        bool bValidate = false;
        for (int i = 0; i < pBezierAnimation_Group.Count; i++)
        {
            // Each element's progress is derived from the shared clock with its own duration of
            // 2+i, and values above 1 are clamped to 1.
            pBezierAnimation_Group.ElementAt(i).fTime = CALVILIO_EaseFunction.Linear_ease(fBezierGroupAnimTime,0f,1f,2+i);
            if (pBezierAnimation_Group.ElementAt(i).fTime > 1)
                pBezierAnimation_Group.ElementAt(i).fTime = 1;

            // bValidate stays true while the clock has not yet passed some element's duration,
            // which means at least one element is still animating.
            if ((2+i) >= fBezierGroupAnimTime)
            {
                bValidate = true;
            }
        }
        // The clock advances by the first element's fAnimSpd, so the whole group moves at that one
        // speed.
        fBezierGroupAnimTime = fBezierGroupAnimTime + (Time.deltaTime * (pBezierAnimation_Group.ElementAt(0).fAnimSpd));
        if (!bValidate)
        {
            for (int i = 0; i < pBezierAnimation_Group.Count; i++)
            {
                if ((2 + i) <= fBezierGroupAnimTime)
                { pBezierAnimation_Group.RemoveAt(i); }
            }
        }
    }

    /// <summary>
    /// Called per frame. It keeps the shadow projector under the hero's head, and during the first
    /// second of play it counts frames to choose the initial rendering tier.
    /// </summary>
    void CountDownAnimation()
    { 
        if (Hero_shadow_projector.activeSelf)
        {
            Hero_shadow_projector.transform.position = new Vector3(Hero_headPath.transform.position.x, Hero_headPath.transform.position.y, Hero_headPath.transform.position.z);
        }
        
        //algorithm to select the 3d model based on device framerate average for 1sec
        if (fps_low < 20)
        { fps_low = 20; }
        else if(fps_low > 50)
        { fps_low = 50; }
        // Together with the clamps above, this keeps fps_low within 20..50 and fps_medium within
        // 25..55. For example, an fps_low of 10 becomes 20.
        if(fps_medium < 25)
        { fps_medium = 25; }
        else if (fps_medium > 55)
        { fps_medium = 55; }

        // Runs only in screen mode 0 and only until the first decision is made.
        // nDispFrames_3dModelUsage counts frames since fTimeForFpsBased3dModelUsage, so after one
        // second it approximates frames per second.
        if (bFpsBased3dModelUsage_FirstTime && CALVILIO_GameView.nScreenMode == 0)
        {
            if (Time.time -  fTimeForFpsBased3dModelUsage > 1.0f)
            {
                bFpsBased3dModelUsage_FirstTime = false;
                Application.targetFrameRate = nTargetFrameRate = 30;
                post_Analytics_FpsGameOpen(nDispFrames_3dModelUsage);

                // Fewer than 20 frames gives low mode, and the first time this happens it also
                // sets the persisted ForcedLowMode flag and posts an analytics event. Below
                // fps_low gives low mode, and below fps_medium gives medium mode (1). For example,
                // 35 frames with fps_low 30 and fps_medium 40 selects medium. Otherwise the
                // current tier is kept.
                if (nDispFrames_3dModelUsage < 20)
                {
                    if (CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_ForcedLowMode, 0) == 0)
                    {
                        post_Analytics_Performance(nDispFrames_3dModelUsage, 4);
                        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_ForcedLowMode, 1);
                        Load_LowMode();
                    }
                    else
                    {
                        Load_LowMode();
                    }
                }
                else if (nDispFrames_3dModelUsage < fps_low)
                {
                    Load_LowMode();
                }
                else if (nDispFrames_3dModelUsage< fps_medium)
                {
                    n3dModelUsageMode = 1;
                    fMediumFpsMode_StrtTime = Time.time;
                    FpsBased3dModelUsage(nDispFrames_3dModelUsage);
                }
                CALVILIO_GameView.pSpdParams = ": " + nDispFrames_3dModelUsage.ToString() + " : " + n3dModelUsageMode.ToString();
            }
            nDispFrames_3dModelUsage++;
        }
    }
    /// <summary>
    /// Forces tier 2 and records when low mode started, which the ten-minute recovery check uses.
    /// It then applies the tier and reports 30 as the frame rate.
    /// </summary>
    public void Load_LowMode()
    {
        n3dModelUsageMode = 2;
        fLowFpsMode_StrtTime = Time.time;
        FpsBased3dModelUsage(30);
    }

    /// <summary>
    /// Re-evaluates the tier from the accumulated nTotFps/nTotSec. With no average, or in the first
    /// 10 seconds of a chase (nGameMode 0) or a mission (nGameMode 1), it just clears the
    /// accumulators and returns. Otherwise it applies hysteresis, so the tier drops quickly but
    /// recovers only after a long stable period.
    /// </summary>
    public void FpsBased3dModelUsage_Calc()
    {
        bool bSuccessLoad = false;
        float fAvgFrameRate = 0;
        if (nTotSec > 0)
        {
            fAvgFrameRate = nTotFps / nTotSec;
        }
        if ((fAvgFrameRate <= 0) || (nGameMode == 0 && (Time.time - dChaseModeStrtTime) < 10) || 
                                    (nGameMode == 1 && (Time.time - dMissionStrtTime) < 10) )
        {
            nTotFps = 0;
            nTotSec = 0;
            return;
        }
        CALVILIO_GameView.pSpdParams = ": " + fAvgFrameRate;
        post_Analytics_FpsGameAvg(fAvgFrameRate);
        // From tier 0: above 58.5 stays high, below 45 goes to low, and anything else goes to
        // medium. Applying is always requested here, but FpsBased3dModelUsage acts only if the
        // tier actually changed.
        if (n3dModelUsageMode == 0)
        {
           bSuccessLoad = true;
            if (fAvgFrameRate > 58.5)
            {
                n3dModelUsageMode = 0;
                b30FpsMode = false;
            }
            else if (fAvgFrameRate < 45)
            {
                n3dModelUsageMode = 2;
                fLowFpsMode_StrtTime = Time.time;
                b30FpsMode = false;
            }
            else
            {
                n3dModelUsageMode = 1;
                fMediumFpsMode_StrtTime = Time.time;
                b30FpsMode = false;
            }
        }
        else if (n3dModelUsageMode == 1)
        {
            // From medium: drops to low below 53. It returns to high only above 59 and after more
            // than 600 seconds in medium, so, for example, a steady 55 stays medium.
            if (fAvgFrameRate < 53)
            {
                n3dModelUsageMode = 2;
                fLowFpsMode_StrtTime = Time.time;
                bSuccessLoad = true;
                b30FpsMode = false;
            }
            else if (fAvgFrameRate > 59 && (Time.time - fMediumFpsMode_StrtTime) > 10 * 60)
            {
                n3dModelUsageMode = 0;
                bSuccessLoad = true;
                b30FpsMode = false;
            }
        }
        else if (n3dModelUsageMode == 2)
        {
            // Low steps up one tier only, to medium, under the same 59 fps and 600-second
            // conditions. The medium timer restarts so the next step up needs another ten minutes.
            if (fAvgFrameRate > 59 && (Time.time - fLowFpsMode_StrtTime) > 10 * 60)
            {
                n3dModelUsageMode = 1;
                fMediumFpsMode_StrtTime = Time.time;
                bSuccessLoad = true;
                b30FpsMode = false;
            }
        }
        if (bSuccessLoad)
        {
            FpsBased3dModelUsage((int)fAvgFrameRate);
        }
        // Clearing the accumulators makes the next call average a fresh window.
        nTotFps = 0;
        nTotSec = 0;
    }

    /// <summary>
    /// Caps the frame rate at 30 on every call, but applies tier settings only when the tier
    /// changed since the last call. Tiers 0, 1 and 2 map to far clip 23/21/17, quality level 0/1/2
    /// and an enemy-distance refresh interval of 0.25/0.5/1 seconds.
    /// </summary>
    public void FpsBased3dModelUsage(int framerate)
    {
        Application.targetFrameRate = nTargetFrameRate = 30; /* max frame rate */
        if (n3dModelUsageMode != n3dModelUsageMode_Prev)
        {
            changeCharacter(nHeroIndex);
            int tmpmode = n3dModelUsageMode;
            if (b30FpsMode)
            {
                tmpmode = 3;
            }
            // Analytics report mode 3 instead of the tier while b30FpsMode is set.
            post_Analytics_Performance(framerate, tmpmode);
            fogSelection(false);
            if (n3dModelUsageMode == 0)
            {
                Camera.main.farClipPlane = 23;
                QualitySettings.SetQualityLevel(0, false);
                fDispChaseScoreTotTime = 0.25f;
            }
            else if (n3dModelUsageMode == 1)
            {
                Camera.main.farClipPlane = 21;
                QualitySettings.SetQualityLevel(1, false);
                fDispChaseScoreTotTime = 0.5f;
            }
            else
            {
                Camera.main.farClipPlane = 17;
                QualitySettings.SetQualityLevel(2, false);
                fDispChaseScoreTotTime = 1;
            }
        }
        // Recording the applied tier makes repeated calls with the same tier leave the camera and
        // quality settings untouched.
        n3dModelUsageMode_Prev = n3dModelUsageMode;
    }

    /* End of algorithm */

    public void ReducingPlayerAlphaWhileUsingUseKey(bool bShowOriginal = false)
    { 

        // Restores the opaque hero in three cases: when the use-key time has run out outside
        // invisible mode, when bReduceAlpha is already false, or when forced by bShowOriginal.
        // Alpha is reset to 1 on the current material before the hero's own material is put back.
        // The sound plays only when the restore is not forced.
        if(((Time.time - CALVILIO_Constants.useKeyLifeStartTime >= CALVILIO_Constants.useKeyTotLifeTime) && !(bInvisibleMode))
            || bReduceAlpha == false || bShowOriginal)
        {

            if(pHero_MeshRenderer.material.HasProperty("_Color"))
            {
                Color temp = pHero_MeshRenderer.material.color;
                temp.a = 1.0f;
                pHero_MeshRenderer.material.color = temp;
            }

            pHero_MeshRenderer.material = pHeroMaterials[nHeroIndex];
            
            if(!bShowOriginal)
                playSound(35, 0.8f, false);
            bReduceAlpha = false;

        }
        else
        {
            // In the last second of use-key time, the material alternates by elapsed milliseconds,
            // measured from the start of use-key life. For example, 4800 ms is above 4750, so the
            // hero shows colored; 4950 ms shows transparent.
            if(bInvisibleMode == false && Time.time - CALVILIO_Constants.useKeyLifeStartTime > CALVILIO_Constants.useKeyTotLifeTime - 1.0f)
            {
                float dispTime = Time.time - CALVILIO_Constants.useKeyLifeStartTime;
                dispTime = dispTime * 1000;

                    if(dispTime  > 4900) //afterTransperent
                    {
                        pHero_MeshRenderer.material = pHeroTransperent_Material;
                    }
                    else if(dispTime  >4750) //afterColored
                    {
                        pHero_MeshRenderer.material = pHeroMaterials[nHeroIndex];
                    }
                    else if(dispTime > 4550) //afterTransperent
                    {
                        pHero_MeshRenderer.material = pHeroTransperent_Material;
                    }
                    else if(dispTime > 4350)
                    {
                        pHero_MeshRenderer.material = pHeroMaterials[nHeroIndex];
                    }
                    else if(dispTime > 4100)
                    {
                        pHero_MeshRenderer.material = pHeroTransperent_Material;
                    }
                    else
                    {
                        pHero_MeshRenderer.material = pHeroMaterials[nHeroIndex];
                    }
            }
            else if(!(bInvisibleMode == true && (Time.time - CALVILIO_Constants.fInvisbleMode_StartTime) > CALVILIO_Constants.fInvisbleMode_TotTime - 1.0f) )
            {
                // This branch also covers use-key time before its last second and invisible mode
                // before its last second: the hero shows the transparent material at 40% alpha.
                pHero_MeshRenderer.material = pHeroTransperent_Material; 
                Color temp = pHero_MeshRenderer.material.color;
                temp.a = 0.4f;
                pHero_MeshRenderer.material.color = temp;
            }
            else
            {
                // In the last second of invisible mode, dispTime is the remaining milliseconds.
                // For example, 300 ms remaining shows transparent, 500 ms shows colored and 900 ms
                // shows colored.
                float dispTime = (CALVILIO_Constants.fInvisbleMode_TotTime - (Time.time - CALVILIO_Constants.fInvisbleMode_StartTime));
                dispTime = dispTime * 1000;
                if(dispTime < 100)//Transperent
                {
                    pHero_MeshRenderer.material = pHeroTransperent_Material;
                }
                else if(dispTime  <250) //afterColored
                {
                    pHero_MeshRenderer.material = pHeroMaterials[nHeroIndex];
                }
                else if(dispTime < 400) //Transperent
                {
                    pHero_MeshRenderer.material = pHeroTransperent_Material;
                }
                else if(dispTime  < 650) //afterColored
                {
                    pHero_MeshRenderer.material = pHeroMaterials[nHeroIndex];
                }
                else if(dispTime < 800)
                {
                    pHero_MeshRenderer.material = pHeroTransperent_Material;
                }
                else
                {
                    pHero_MeshRenderer.material = pHeroMaterials[nHeroIndex];
                }
            }
        }
    }
    /// <summary>
    /// Computes the enemy's angle relative to the player's forward direction on the horizontal
    /// plane, ignoring height by zeroing y.
    /// </summary>
    void DisplayDirectionOfEnemy()
    {
        
        var source = new Vector3(player.transform.position.x, 0, player.transform.position.z);

        var objPos = new Vector3(CALVILIO_AIPlayer.AI_Player.transform.position.x, 0, CALVILIO_AIPlayer.AI_Player.transform.position.z);
        var AngBtwPt = CALVILIO_Math.AngleBtwPoints(source, objPos, player.transform.forward);
        CALVILIO_GameView.enemyAngle = CALVILIO_Math.AngleBtwPoints(source, objPos, player.transform.forward);

        // The distance readout refreshes only when more than the tier-dependent interval has
        // passed since fDispChaseScoreTime, so lower tiers update it less often.
        if (Time.time - fDispChaseScoreTime > fDispChaseScoreTotTime)
        {
            // Rounded to one decimal: 12.345 becomes 123.45, then 123, then 12.3.
            CALVILIO_GameView.fDirMapDist = Mathf.Round(Vector3.Distance(source, objPos) * 10)/10;
        }
    }

    void display_BringBackHereMap()
    {
        var source = new Vector3(player.transform.position.x, 0, player.transform.position.z);

        Vector3 objPos = new Vector3();
        // The map points at the collection item until it has been picked up, then at the heroine.
        if (!bHasPicked_BBitem)
        {
            objPos = new Vector3(BB_CollectionItem.transform.position.x, 0, BB_CollectionItem.transform.position.z);
        }
        else
        {
            objPos = new Vector3(Heroine.transform.position.x, 0, Heroine.transform.position.z);
        }
        fBB_DirMapAngle = 180f - CALVILIO_Math.AngleBtwPoints(source, objPos, player.transform.forward);
        // Places the marker on a circle of radius 25 before scaling, using the constant as an
        // approximate degrees-to-radians factor. For example, an angle of 90 gives x = 25 and y ≈
        // 0.
        CALVILIO_GameView.rect_BB_DirMapEnemy.x = CALVILIO_UIcommonFunc.ScaleX(25f * Mathf.Sin(fBB_DirMapAngle * 0.017444445f));
        CALVILIO_GameView.rect_BB_DirMapEnemy.y = CALVILIO_UIcommonFunc.ScaleY(25f * Mathf.Cos(fBB_DirMapAngle * 0.017444445f));
        // The horizontal distance is rounded to one decimal and then converted with
        // GAME_TO_REAL_WORLD_DIST_MULTIPLIER.
        CALVILIO_GameView.fDirMapDist = CALVILIO_Constants.GAME_TO_REAL_WORLD_DIST_MULTIPLIER * Mathf.Round(Vector3.Distance(source, objPos) * 10) / 10;
        CALVILIO_GameView.BB_mapItem = CALVILIO_Math.AngleBtwPoints(source, objPos, player.transform.forward);
    }
}
