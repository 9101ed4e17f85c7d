/*
 * Sets up each mission's starting state and runs the game's sound. getMissionModeInfo maps a level
 * index to a mode number by checking four sources in order: fixed tutorial entries, a predefined
 * table, encoded generated configs and saved level data. Mission_Spd_Adjustments and its retry
 * variant work out a speed factor from the saved results of earlier missions, clamped to the
 * mission min/max constants. tutorial_DataSel places tutorial objects, an end gate and fixed
 * speeds, and MP_FillWord writes the words to find into a 5×7 grid of text slots. loadAudios must
 * run before playSound or the music methods, because it fills the clip arrays, creates the sources
 * and starts the repeating fade-in; the fade methods then tick every 0.1 s through InvokeRepeating
 * and cancel competing fades by name.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using TMPro;
using System.Runtime.Serialization.Formatters.Binary;
using DG.Tweening;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.Purchasing;
using UnityEngine.Networking;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    /// <summary>
    /// Writes the multiplayer target words into the header grid, which is found by name as
    /// Word_Text/Word1..Word5/Char_0..Char_6, one character per slot. All slots are cleared first
    /// so that a shorter word doesn't leave letters behind from the previous one.
    /// </summary>
    public void MP_FillWord()
    {
        // Fixed default letter color that every slot is reset to, so any color set on a slot
        // elsewhere is cleared for the new round.
        Color _col = new Color(0.83137254901960784313725490196078f, 0.6627450980392156862745098039216f, 0.37254901960784313725490196078431f);
        // Seven slots per row and five rows; the loop clears all 35 slots whatever the number or
        // length of the current words.
        for (int j_ = 0; j_ < 7; j_++)
        {
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word1").transform.Find("Char_" + j_).GetComponent<TextMeshProUGUI>().text = string.Empty;
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word1").transform.Find("Char_" + j_).GetComponent<TextMeshProUGUI>().color = _col;

            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word2").transform.Find("Char_" + j_).GetComponent<TextMeshProUGUI>().text = string.Empty;
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word2").transform.Find("Char_" + j_).GetComponent<TextMeshProUGUI>().color = _col;

            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word3").transform.Find("Char_" + j_).GetComponent<TextMeshProUGUI>().text = string.Empty;
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word3").transform.Find("Char_" + j_).GetComponent<TextMeshProUGUI>().color = _col;

            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word4").transform.Find("Char_" + j_).GetComponent<TextMeshProUGUI>().text = string.Empty;
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word4").transform.Find("Char_" + j_).GetComponent<TextMeshProUGUI>().color = _col;

            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word5").transform.Find("Char_" + j_).GetComponent<TextMeshProUGUI>().text = string.Empty;
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word5").transform.Find("Char_" + j_).GetComponent<TextMeshProUGUI>().color = _col;
        }

        // Each word gets a starting slot offset that depends on its row and length, so shorter
        // words are shifted right rather than drawn from Char_0.
        for (int j_ = 0; j_ < pMissionData.MP_WordTobeFind.Length; j_++)
        {
            char[] _wordChar = pMissionData.MP_WordTobeFind[j_].ToCharArray();
            int n_ = _wordChar.Length;
            for (int i = 0; i < n_; i++)
            {
                // The first word is right-aligned in the 7 slots: the offset is 7 - length for
                // lengths 2 to 7. For example, "CAT" (n_ = 3) gets offset 4 and fills Char_4,
                // Char_5 and Char_6.
                if (j_ == 0)
                {
                    if (n_ == 7)
                    {
                        pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + i).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                    }
                    else if (n_ == 6)
                    {
                        pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + (i+1)).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                    }
                    else if (n_ == 5)
                    {
                        pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + (i + 2)).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                    }
                    else if (n_ == 4)
                    {
                        pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + (i + 3)).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                    }
                    else if (n_ == 3)
                    {
                        pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + (i + 4)).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                    }
                    else if (n_ == 2)
                    {
                        pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + (i + 5)).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                    }
                    else
                    {
                        pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + (i + 3)).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                    }
                }
                else if (j_ == 0 || j_ == 2)
                {
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + i).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                }
                else if(n_==7|| n_ == 6)
                {
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + i).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                }
                else if(n_==5|| n_ == 4)
                {
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + (i + 1)).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                }
                else if (n_ == 3|| n_ == 2)
                {
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + (i + 2)).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                }
                else
                {
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j_ + 1)).transform.Find("Char_" + (i + 3)).GetComponent<TextMeshProUGUI>().text = string.Empty + _wordChar[i].ToString();
                }
            }
        }
        
    }

    /// <summary>
    /// Returns a mode number for a level index, or -1 if no branch matches. Index ranges are tried
    /// in order: below nTutorialLevelCount, then rows of nPreDefinedMissionLevelInfo, then entries
    /// of GeneratedLevelDatas (offset by the table's row count), then saved data.
    /// </summary>
    public int getMissionModeInfo(int index)
    {
        int mode = -1;
        // Tutorial levels use a hard-coded mapping for indexes 0 to 4; a tutorial index outside
        // that set keeps -1.
        if (index < nTutorialLevelCount)
        {
            if (index == 0)
            {
                mode = 4;
            }
            else if (index == 1)
            {
                mode = 6;
            }
            else if (index == 2)
            {
                mode = 5;
            }
            else if (index == 3)
            {
                mode = 4;
            }
            else if (index == 4)
            {
                mode = 0;
            }
        }
        else if (index < nPreDefinedMissionLevelInfo.GetLength(0))
        {
            // Column 0 holds the mission type and column 1 a sub-index. Type 1 is split by
            // sub-index: 0 or 1 gives 6, 2 or 3 gives 5, anything else gives 7.
            if (nPreDefinedMissionLevelInfo[index, 0] == 0)
            {
                mode = 0;
            }
            else if (nPreDefinedMissionLevelInfo[index, 0] == 1)
            {
                if (nPreDefinedMissionLevelInfo[index, 1] == 0 || nPreDefinedMissionLevelInfo[index, 1] == 1)
                {
                    mode = 6;
                }
                else if (nPreDefinedMissionLevelInfo[index, 1] == 2 || nPreDefinedMissionLevelInfo[index, 1] == 3)
                {
                    mode = 5;
                }
                else
                {
                    mode = 7;
                }
            }
            else if (nPreDefinedMissionLevelInfo[index, 0] == 2)
            {
                mode = 4;
            }
            else if (nPreDefinedMissionLevelInfo[index, 0] == 3)
            {
                mode = 3;
            }
            else if (nPreDefinedMissionLevelInfo[index, 0] == 4)
            {
                mode = 2;
            }
            else if (nPreDefinedMissionLevelInfo[index, 0] == 5)
            {
                mode = 0;
            }
        }
        else if (index - nPreDefinedMissionLevelInfo.GetLength(0) < GeneratedLevelDatas.Length)
        {
            // Generated configs pack both values into one int: type = (config / 5) % 6 and
            // sub-index = config % 5. For example, 37 gives 37/5 = 7, 7 % 6 = 1 as the type, and
            // 37 % 5 = 2 as the sub-index, so the mode is 5.
            int nConfig = GeneratedLevelDatas[index - nPreDefinedMissionLevelInfo.GetLength(0)];
            int nRevType = ((nConfig / 5) % 6);
            int nRevTypeIndx = (nConfig % 5);
            if (nRevType == 0)
            {
                mode = 0;
            }
            else if (nRevType == 1)
            {
                if (nRevTypeIndx == 0 || nRevTypeIndx == 1)
                {
                    mode = 6;
                }
                else if (nRevTypeIndx == 2 || nRevTypeIndx == 3)
                {
                    mode = 5;
                }
                else
                {
                    mode = 7;
                }
            }
            else if (nRevType == 2)
            {
                mode = 4;
            }
            else if (nRevType == 3)
            {
                mode = 3;
            }
            else if (nRevType == 4)
            {
                mode = 2;
            }
            else if (nRevType == 5)
            {
                mode = 0;
            }
        }
        else
        {
            // Beyond the generated range, the mode comes from the saved level record, using the
            // same type and sub-index rules as above. If nothing is saved, the result stays -1.
            CALVILIO_Missions _isAnySavedLvl = retrive_Saved_LevelData(index, 1);
            if (_isAnySavedLvl != null)
            {
                if (_isAnySavedLvl.nMissionType == 0)
                {
                    mode = 0;
                }
                else if (_isAnySavedLvl.nMissionType == 1)
                {
                    if (_isAnySavedLvl.nBaseLevelIdx == 0 || _isAnySavedLvl.nBaseLevelIdx == 1)
                    {
                        mode = 6;
                    }
                    else if (_isAnySavedLvl.nBaseLevelIdx == 2 || _isAnySavedLvl.nBaseLevelIdx == 3)
                    {
                        mode = 5;
                    }
                    else
                    {
                        mode = 7;
                    }
                }
                else if (_isAnySavedLvl.nMissionType == 2)
                {
                    mode = 4;
                }
                else if (_isAnySavedLvl.nMissionType == 3)
                {
                    mode = 3;
                }
                else if (_isAnySavedLvl.nMissionType == 4)
                {
                    mode = 2;
                }
                else if (_isAnySavedLvl.nMissionType == 5)
                {
                    mode = 0;
                }
            }
            
        }
        return mode;
    }
    /// <summary>
    /// Works out the speed factor for a mission from the previous mission's saved speed and the
    /// retry counts of the two missions before it. Players who retried less get a faster next
    /// mission and those who retried more get a slower one.
    /// </summary>
    private float Mission_Spd_Adjustments(int curMissionID)
    {
        // Tutorial missions use a fixed 0.8 unless a daily challenge is running.
        if (curMissionID < nTutorialLevelCount && (!CALVILIO_GameView.bDailyChallenge))
        {
            return 0.8f;
        }
        CALVILIO_Missions _missionPrvData = retrive_Saved_LevelData(curMissionID - 1, 1);
        float _difficultyLvl;

        // With no saved previous mission, or a stored factor below 0.1, the base falls back to
        // 0.7.
        if (_missionPrvData == null)
        {
            _difficultyLvl = 0.7f;
        }
        else
        {
            _difficultyLvl = _missionPrvData.spdFactor;
        }

        if (_difficultyLvl < 0.1f)
        {
            _difficultyLvl = 0.7f;
        }
        // based on Previous Mission Retry Count
        _missionPrvData = retrive_Saved_LevelData(curMissionID - 1, 1);
        float _prvRetryCount_FactorPrctValue;
        float _pre2RetryCount_FactorPrctValue;
        if (_missionPrvData == null)
        {
            _prvRetryCount_FactorPrctValue = 0;
        }
        else
        {
            // The previous mission's retries are weighted 0.7 and the one before it 0.3; a missing
            // record adds 0.
            _prvRetryCount_FactorPrctValue = (_missionPrvData.nRetryCount * 0.7f);
        }

        _missionPrvData = retrive_Saved_LevelData(curMissionID - 2, 1);
        if (_missionPrvData == null)
        {
            _pre2RetryCount_FactorPrctValue = 0;
        }
        else
        {
            _pre2RetryCount_FactorPrctValue = (_missionPrvData.nRetryCount * 0.3f);
        }

        float _totalRetryPrctFactor = _prvRetryCount_FactorPrctValue + _pre2RetryCount_FactorPrctValue;
        // The thresholds below 3 are checked in ascending order and those of 3 and above in
        // descending order, so each total falls into exactly one band. For example, base 0.9 with
        // retries 2 and 1 gives 1.4 + 0.3 = 1.7, which is below 2, so the result is 0.94 before
        // clamping.
        if (_totalRetryPrctFactor < 0.30f)
        {
            _difficultyLvl = _difficultyLvl + 0.15f;
        }
        else if (_totalRetryPrctFactor < 0.70f)
        {
            _difficultyLvl = _difficultyLvl + 0.1f;
        }
        else if (_totalRetryPrctFactor < 1.4f)
        {
            _difficultyLvl = _difficultyLvl + 0.07f;
        }
        else if (_totalRetryPrctFactor < 2f)
        {
            _difficultyLvl = _difficultyLvl + 0.04f;
        }
        else if (_totalRetryPrctFactor < 3f)
        {
            _difficultyLvl = _difficultyLvl + 0.02f;
        }
        else if (_totalRetryPrctFactor >= 6f)
        {
            _difficultyLvl = _difficultyLvl - 0.15f;
        }
        else if (_totalRetryPrctFactor >= 5f)
        {
            _difficultyLvl = _difficultyLvl - 0.1f;
        }
        else if (_totalRetryPrctFactor >= 4.4f)
        {
            _difficultyLvl = _difficultyLvl - 0.07f;
        }
        else if (_totalRetryPrctFactor >= 3.7f)
        {
            _difficultyLvl = _difficultyLvl - 0.04f;
        }
        else if (_totalRetryPrctFactor >= 3f)
        {
            _difficultyLvl = _difficultyLvl - 0.02f;
        }


        // The final value is always clamped into the mission speed range from CALVILIO_Constants.
        if (_difficultyLvl < CALVILIO_Constants.fDiffSpd_MinVal_Mission)
        {
            _difficultyLvl = CALVILIO_Constants.fDiffSpd_MinVal_Mission;
        }
        if (_difficultyLvl > CALVILIO_Constants.fDiffSpd_MaxVal_Mission)
        {
            _difficultyLvl = CALVILIO_Constants.fDiffSpd_MaxVal_Mission;
        }

        return _difficultyLvl;
    }
    /// <summary>
    /// Lowers a speed factor after repeated retries. The first three retries leave it unchanged,
    /// and each later retry removes 0.05.
    /// </summary>
    private float Mission_Spd_Adjustments_DecOnRetry(int retryCount, float curFactor)
    {
        if (retryCount < 3)
        {
            return curFactor;
        }
        // For example, 6 retries at 1.0 gives 1.0 - 3 × 0.05 = 0.85.
        float _returnFactor = curFactor - ((retryCount - 3) * 0.05f);

        // The drop is capped at 0.25 below the incoming factor, a cap reached at 8 retries; the
        // result is then clamped to the mission range.
        if (_returnFactor < (curFactor - 0.25f))
        {
            _returnFactor = (curFactor - 0.25f);
        }


        if (_returnFactor < CALVILIO_Constants.fDiffSpd_MinVal_Mission)
        {
            _returnFactor = CALVILIO_Constants.fDiffSpd_MinVal_Mission;
        }
        if (_returnFactor > CALVILIO_Constants.fDiffSpd_MaxVal_Mission)
        {
            _returnFactor = CALVILIO_Constants.fDiffSpd_MaxVal_Mission;
        }

        return _returnFactor;
    }
	
    /// <summary>
    /// Prepares a tutorial mission: places starting objects, adds an end gate in the first three
    /// missions, and sets fixed speeds for the player and the AI opponent. It finishes by recording
    /// the start time.
    /// </summary>
    private void tutorial_DataSel()
    {
        // Any gate left from an earlier mission is destroyed first, so repeated calls don't stack
        // gates.
        if (missionEndWall != null)
        {
            Destroy(missionEndWall);
        }

        PlayerObj.tutorial_ObjPlacing_atStarting(pMissionData.nStartPathID, nMissionID);

        if (nMissionID < 3)
        {
            // The gate sits at the end of path 17. Its facing comes from the direction between
            // that end point and a point 2 units back along the path, and only the resulting z
            // value is used, as the y rotation.
            Vector3 _trPos = PlayerObj.findPos(17, PlayerObj.pathLength[17], 0.4f);
            Vector3 _trPos_2 = PlayerObj.findPos(17, PlayerObj.pathLength[17] - 2f, 0.4f);
            Vector3 _trRot = PlayerObj.findRotation(_trPos, _trPos_2);

            missionEndWall = Instantiate(CALVILIO_ObjPlacing.EndWall, _trPos, Quaternion.Euler(0, _trRot.z, 0));
            // Tagging the gate as the mission-failed gate is what lets collision handling treat
            // reaching it as a failure.
            missionEndWall.tag = CALVILIO_Constants.Tag_MissionFailedGate;
            missionEndWall.name = "EndGate";
            // Autoplay is turned off so the gate animation plays only when something triggers it.
            missionEndWall.GetComponent<Animation>().playAutomatically = false;
        }

        if (nMissionID == 1 || nMissionID == 2)
        {
            PlayerObj.tutorial_ObjPlacing_AdjPath(nMissionID, pMissionData.nStartPathID, PlayerObj.bTraverseReverse);
        }
        else if (nMissionID == 3 || nMissionID == 4)
        {
            if (nMissionID == 4)
            {
                PlayerObj.coinPlacing_In_GivenPath(PlayerObj.nGameStrtPath, true);
            }
            else
            {
                PlayerObj.placingObjAtStartPah(PlayerObj.nGameStrtPath);
            }
        }

        if (isAIplayerAvailable)
        {
            // In mission 3 the AI starts slightly faster than the player (3.31 against 3.25) and
            // gets a fixed energy drain and energy meter. The player's drain comes from the
            // selected hero's data.
            if (nMissionID == 3)
            {
                // The player's start-up speed is also kept in fTempMissionSpdStrtUpAdj.
                fTempMissionSpdStrtUpAdj = PlayerObj.speed = 3.25f;
                CALVILIO_AIPlayer.AI_PlayerObj.speed = CALVILIO_AIPlayer.AI_PlayerObj.BaseSpeed = 3.31f;

                CALVILIO_AIPlayer.AI_PlayerObj.EnergyDeAcceleratorFactorPerSecond = 0.047f;
                CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeter = 1;

                PlayerObj.EnergyDeAcceleratorFactorPerSecond = pHeroData[nHeroIndex].EnergyDeAccelerationFactorPerSecond;
            }
            else
            {
                PlayerObj.speed = CALVILIO_AIPlayer.AI_PlayerObj.speed = 2.5f;
            }
        }
        else
        {
            // Without an AI, only mission 4 overrides the player's speed.
            if (nMissionID == 4)
            {
                PlayerObj.speed = 3.25f;
            }
        }

        // The start time and reset flags mark the start of a fresh mission run; the arrow
        // animation type is reset to -1.
        dMissionStrtTime = Time.time;
        bMissionManualEnding = false;
        CALVILIO_GameView.nArrowAnimType = -1;
        
    }

    

	/// <summary>
	/// Loads every clip from Resources into arrays indexed by the SoundIdx and BGM enums, then
	/// starts the music and creates the extra audio sources.
	/// </summary>
	void loadAudios()
    {
        // The arrays are sized from the enum counts so every enum value is a valid index. Entries
        // not loaded below stay null, and playSound skips null clips.
        _AudioClips = new AudioClip[Enum.GetNames(typeof(SoundIdx)).Length];
        _AudioClips[(int)SoundIdx.iCoin] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "coin") as AudioClip;
        _AudioClips[(int)SoundIdx.iLevelComplete] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "levelup") as AudioClip;
        _AudioClips[(int)SoundIdx.iGlassBreaking] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "glassbreaking") as AudioClip;
        _AudioClips[(int)SoundIdx.iGlassFalling] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "glassfalling") as AudioClip;
        _AudioClips[(int)SoundIdx.iSlap] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "slap") as AudioClip;
        _AudioClips[(int)SoundIdx.iButtonClick] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "buttonclick") as AudioClip;
        _AudioClips[(int)SoundIdx.iPowerPickup] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "powerpick") as AudioClip;
        _AudioClips[(int)SoundIdx.iJump] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "jump") as AudioClip;
        _AudioClips[(int)SoundIdx.iSlide] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "slide") as AudioClip;
        _AudioClips[(int)SoundIdx.iKick] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "kick") as AudioClip;
        _AudioClips[(int)SoundIdx.iThrowing] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "throwing") as AudioClip;
        _AudioClips[(int)SoundIdx.iWater] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "water") as AudioClip;
        _AudioClips[(int)SoundIdx.iForest] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "forest") as AudioClip;
        _AudioClips[(int)SoundIdx.iWind] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "wind") as AudioClip;
        _AudioClips[(int)SoundIdx.iScoreUp] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "scoreup") as AudioClip;
        _AudioClips[(int)SoundIdx.iCar] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "car") as AudioClip;
        _AudioClips[(int)SoundIdx.iMarket] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "market") as AudioClip;
        _AudioClips[(int)SoundIdx.iICTruck] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "icecreamtruck") as AudioClip;
        _AudioClips[(int)SoundIdx.iPoliceVehicle] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "policevehicle") as AudioClip;
        _AudioClips[(int)SoundIdx.iGotHitSound_barrel] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "shortscream_and_barrelhit") as AudioClip;
        _AudioClips[(int)SoundIdx.iCharacterSwipeSound] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "aihit") as AudioClip;
        _AudioClips[(int)SoundIdx.iGotHitSound_Wood_1] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "shortscream_and_woodhit1") as AudioClip;
        _AudioClips[(int)SoundIdx.iGotHitSound_Wood_3] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "shortscream_and_woodhit3") as AudioClip;
        _AudioClips[(int)SoundIdx.iPeopleSwipeSound] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "swipe") as AudioClip;
        _AudioClips[(int)SoundIdx.iHumanRollSound] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "humanroll") as AudioClip;
        _AudioClips[(int)SoundIdx.iFootstep] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "footstep") as AudioClip;
        _AudioClips[(int)SoundIdx.iFallingToPit] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "pitfalling") as AudioClip;
        _AudioClips[(int)SoundIdx.iManScreaming] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "manscreaming") as AudioClip;
        _AudioClips[(int)SoundIdx.iCountdown] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "countdown") as AudioClip;
        _AudioClips[(int)SoundIdx.iBallBounce] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "ballbounce") as AudioClip;
        _AudioClips[(int)SoundIdx.iConstruction] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "construction") as AudioClip;
        _AudioClips[(int)SoundIdx.iBallMiss] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "ballmiss") as AudioClip;
        _AudioClips[(int)SoundIdx.iGateClose] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "gateclose") as AudioClip;
        _AudioClips[(int)SoundIdx.iCharacterInvincible] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "invinsiblestate") as AudioClip;
        _AudioClips[(int)SoundIdx.iGetHitSound_car] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "shortscream_and_carhit") as AudioClip;
        _AudioClips[(int)SoundIdx.iLowEnergy] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "lowenergy") as AudioClip;
        _AudioClips[(int)SoundIdx.iSmokeBomb] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "shortscream_and_smokebomb") as AudioClip;

        _AudioClips[(int)SoundIdx.iLoopLevelComplete] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "spin_single") as AudioClip;
        _AudioClips[(int)SoundIdx.iMPScoreUp] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "MP_Sound_UP") as AudioClip;
        _AudioClips[(int)SoundIdx.iMPScoreDown] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "MP_Sound_DOWN") as AudioClip;


        _AudioClips_BGM = new AudioClip[Enum.GetNames(typeof(BGM)).Length];
        _AudioClips_BGM[(int)BGM.matrix] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "bg_matrix") as AudioClip;
        _AudioClips_BGM[(int)BGM.chaseAction] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "bg_chaseaction") as AudioClip;
        _AudioClips_BGM[(int)BGM.hybaridTension] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "bg_hybridtension") as AudioClip;
        _AudioClips_BGM[(int)BGM.chase] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "bg_chase") as AudioClip;
        _AudioClips_BGM[(int)BGM.menu] = Resources.Load(CALVILIO_Constants.AudioClipsPath + "bg_menu") as AudioClip;

        // Six coin clips are loaded by appending 0 to 5 to the coin path; playSound indexes them
        // when bIsCoinSound is true.
        _AudioClips_Coin = new AudioClip[6];
        for (int n = 0; n < 6; n++)
        {
            _AudioClips_Coin[n] = Resources.Load(CALVILIO_Constants.AudioClipsPath_Coins + n) as AudioClip;
        }
        
        // A track is chosen before the fade-in starts, because PlayMusicWithFade plays whatever
        // _AudioSource holds.
        MusicAudioSelector();
        InvokeRepeating("PlayMusicWithFade", 0f, 0.1f);

        // This looping source is fully 3D, with linear falloff between 6 and 14 units, so its
        // sound fades with distance from the listener.
        _AudioSource2GameObject = new GameObject("AudioSource_2");
        _AudioSource2GameObject.AddComponent<AudioSource>();
        _AudioSource2 = _AudioSource2GameObject.GetComponent<AudioSource>();
        _AudioSource2.playOnAwake = true;
        _AudioSource2.loop = true;
        _AudioSource2.volume = 0.6f;
        _AudioSource2.spread = 0;
        _AudioSource2.spatialBlend = 1.0f;
        _AudioSource2.minDistance = 6;
        _AudioSource2.maxDistance = 14;
        _AudioSource2.rolloffMode = AudioRolloffMode.Linear;

        // This source loops the low-energy clip, loaded above.
        _AudioSource3GameObject = new GameObject("HeartSound");
        _AudioSource3 = _AudioSource3GameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        _AudioSource3.clip = _AudioClips[(int)SoundIdx.iLowEnergy];
        _AudioSource3.loop = true;

        // Non-looping source used for one-shot effects.
        _AudioSource4GameObject = new GameObject("SoundEffects Source");
        _AudioSource4 = _AudioSource4GameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        _AudioSource4.loop = false;
    }
    /// <summary>
    /// Plays an effect only when nSound is 0. For heroes 1, 3, 4 and 6, movement, hit and throw
    /// sounds go to _AudioSource5, and all other effects go to _AudioSource4.
    /// </summary>
    public void playSound(int idx, float _volumeScale = 1, bool bIsCoinSound = false)
    {
        // The null check reads _AudioClips[idx] even for coin sounds, so a coin index must also be
        // within _AudioClips.
        if (_AudioClips[idx] == null) return;

        if (nSound == 0)
        {
            if (!bIsCoinSound)
            {
                if (nHeroIndex == 1 || nHeroIndex == 3 || nHeroIndex == 4 || nHeroIndex == 6)
                {
                    if (idx == (int)SoundIdx.iJump ||
                        idx == (int)SoundIdx.iGotHitSound_Wood_1 ||
                        idx == (int)SoundIdx.iGetHitSound_car ||
                        idx == (int)SoundIdx.iGotHitSound_Wood_3 ||
                        idx == (int)SoundIdx.iGotHitSound_barrel ||
                        idx == (int)SoundIdx.iHumanRollSound ||
                        idx == (int)SoundIdx.iFallingToPit ||
                        idx == (int)SoundIdx.iFootstep ||
                        idx == (int)SoundIdx.iSlide ||
                        idx == (int)SoundIdx.iThrowing ||
                        idx == (int)SoundIdx.iCharacterSwipeSound ||
                        idx == (int)SoundIdx.iSmokeBomb)
                    {
                        _AudioSource5.PlayOneShot(_AudioClips[idx], _volumeScale);
                    }
                    else
                    {
                        _AudioSource4.PlayOneShot(_AudioClips[idx], _volumeScale);
                    }
                }
                else
                {
                    _AudioSource4.PlayOneShot(_AudioClips[idx], _volumeScale);
                }
                
            }
            else
            {
                // For coin sounds, idx selects one of the six coin clips, so it must be 0 to 5.
                _AudioSource4.PlayOneShot(_AudioClips_Coin[idx], _volumeScale);
            }
        }
    }

    /// <summary>
    /// nMusic 0 plays the music and 1 stops it; other values do nothing.
    /// </summary>
    public void PlayMusic()
    {
        if (nMusic == 0)
        {
            _AudioSource.Play();
        }
        else if (nMusic == 1)
        {
            _AudioSource.Stop();
        }

    }

    /// <summary>
    /// Runs every 0.1 s through InvokeRepeating. Each tick cancels at most one competing music
    /// invoke (only the first match in the chain), then raises the volume. The invoke stops itself
    /// when the volume reaches 0.4 or music is turned off.
    /// </summary>
    public void PlayMusicWithFade()
    {
        if (IsInvoking("StopMusicWithFade"))
        {
            CancelInvoke("StopMusicWithFade");
        }
        else if (nMusic == 1)
        {
            CancelInvoke("PlayMusicWithFade");
        }
        else if (IsInvoking("ResumeMusicWithFade"))
        {
            CancelInvoke("ResumeMusicWithFade");
        }
        else if (IsInvoking("StopMusicWithFadeAndPlayAnother"))
        {
            CancelInvoke("StopMusicWithFadeAndPlayAnother");
        }
        else if (IsInvoking("StopMusicWithFadeAndPlayAfterDelay"))
        {
            CancelInvoke("StopMusicWithFadeAndPlayAfterDelay");
        }



        if (_AudioSource.isPlaying && _AudioSource.volume >= 0.4f)
        {
            _AudioSource.volume = 0.4f;
            CancelInvoke("PlayMusicWithFade");
        }
        else if (_AudioSource.isPlaying && _AudioSource.volume < 0.4f)
        {
            // A step of 0.01 per tick takes about 40 ticks, roughly 4 s, to go from 0 to 0.4.
            _AudioSource.volume += 0.01f;
        }
        else if (!_AudioSource.isPlaying && nMusic == 0)
        {
            // A stopped source is restarted at volume 0 so it fades in instead of starting at full
            // volume.
            _AudioSource.volume = 0f;
            _AudioSource.Play();
        }
        else if (nMusic == 1)
        {
            _AudioSource.Stop();
            CancelInvoke("PlayMusicWithFade");
        }
        

    }
    
    /// <summary>
    /// Runs every 0.1 s. Each tick fades the music down by 0.03, and once it is silent picks a new
    /// track and schedules PlayMusicWithFadeAfterDelay to start 5 s later.
    /// </summary>
    public void StopMusicWithFadeAndPlayAfterDelay()
    {
        if (IsInvoking("PlayMusicWithFade"))
        {
            CancelInvoke("PlayMusicWithFade");
        }
        else if (IsInvoking("PlayMusicWithFadeAfterDelay"))
        {
            CancelInvoke("PlayMusicWithFadeAfterDelay");
        }

        // From 0.4, steps of 0.03 reach zero after 14 ticks, about 1.4 s. The stop and track
        // change then happen on the next tick.
        if (_AudioSource.isPlaying && _AudioSource.volume <= 0)
        {
            _AudioSource.Stop();
            CancelInvoke("StopMusicWithFadeAndPlayAfterDelay");

            MusicAudioSelector();
            InvokeRepeating("PlayMusicWithFadeAfterDelay", 5f, 0.1f);
        }
        else if (_AudioSource.isPlaying && _AudioSource.volume > 0)
        {
            _AudioSource.volume -= 0.03f;
        }
        else if (!_AudioSource.isPlaying && nMusic == 0)
        {
            CancelInvoke("StopMusicWithFadeAndPlayAfterDelay");
            InvokeRepeating("PlayMusicWithFadeAfterDelay", 5f, 0.1f);
        }

        // Turning music off overrides the branches above: the source stops and this invoke cancels
        // itself.
        if (nMusic == 1)
        {
            _AudioSource.Stop();
            CancelInvoke("StopMusicWithFadeAndPlayAfterDelay");
        }
        
    }

    
	
}
