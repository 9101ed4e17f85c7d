/*
 * Runs the hero's lucky-wheel spin allowance and its daily challenges, and spawns the item for
 * bring-back missions. Spin count and spin time are kept through CALVILIO_Preference. A spin is
 * granted when none are left and 86400 seconds have passed since the last stamp. The daily
 * challenge list is stored in PlayerPrefs as '~'-terminated JSON records. bCanPlayDailyChallenges
 * rebuilds that list, then canAdd_DailyChallenge appends a new challenge once
 * dailyChallenge_Interval has elapsed. select_DailyChallengeData builds the mission, saves it into
 * pSaveDC_Datas under the key (index, 1), picks a random reward and rewrites the list. The
 * countdown getters also trigger these refreshes when the time is up.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using CALVILIO_Constants_Names;
using UnityEngine.Networking;
using DG.Tweening;
using System;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    /// <summary>
    /// Refills zone buckets 0 to 4 with fixed (number, flag) entries, replacing any earlier lists.
    /// Buckets beyond index 4 are left empty. Some numbers appear in two buckets with opposite
    /// flags, for example 15 is false in bucket 0 and true in bucket 1. selectStartPathInfo later
    /// yields a CALVILIO_ZoneData whose nPathID and bIsReverse seed the mission start.
    /// </summary>
    private void Load_ZoneDatas()
    {
        for (int i = 0; i < ZoneData.Count(); i++)
        {
            ZoneData[i] = new List<CALVILIO_ZoneData>();
        }

        ZoneData[0].Add(new CALVILIO_ZoneData(29, false));
        ZoneData[0].Add(new CALVILIO_ZoneData(29, true));
        ZoneData[0].Add(new CALVILIO_ZoneData(2, false));
        ZoneData[0].Add(new CALVILIO_ZoneData(2, true));
        ZoneData[0].Add(new CALVILIO_ZoneData(3, true));
        ZoneData[0].Add(new CALVILIO_ZoneData(13, false));
        ZoneData[0].Add(new CALVILIO_ZoneData(13, true));
        ZoneData[0].Add(new CALVILIO_ZoneData(14, false));
        ZoneData[0].Add(new CALVILIO_ZoneData(14, true));
        ZoneData[0].Add(new CALVILIO_ZoneData(15, false));
        ZoneData[0].Add(new CALVILIO_ZoneData(22, false));

        ZoneData[1].Add(new CALVILIO_ZoneData(15, true));
        ZoneData[1].Add(new CALVILIO_ZoneData(19, false));
        ZoneData[1].Add(new CALVILIO_ZoneData(19, true));
        ZoneData[1].Add(new CALVILIO_ZoneData(4, true));
        ZoneData[1].Add(new CALVILIO_ZoneData(17, true));
        ZoneData[1].Add(new CALVILIO_ZoneData(16, true));


        ZoneData[2].Add(new CALVILIO_ZoneData(23, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(10, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(10, true));
        ZoneData[2].Add(new CALVILIO_ZoneData(11, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(11, true));
        ZoneData[2].Add(new CALVILIO_ZoneData(12, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(12, true));
        ZoneData[2].Add(new CALVILIO_ZoneData(6, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(6, true));
        ZoneData[2].Add(new CALVILIO_ZoneData(7, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(7, true));
        ZoneData[2].Add(new CALVILIO_ZoneData(0, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(0, true));
        ZoneData[2].Add(new CALVILIO_ZoneData(1, true));
        ZoneData[2].Add(new CALVILIO_ZoneData(16, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(17, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(18, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(22, true));
        ZoneData[2].Add(new CALVILIO_ZoneData(24, false));
        ZoneData[2].Add(new CALVILIO_ZoneData(24, true));


        ZoneData[3].Add(new CALVILIO_ZoneData(1, false));
        ZoneData[3].Add(new CALVILIO_ZoneData(3, false));
        ZoneData[3].Add(new CALVILIO_ZoneData(5, false));
        ZoneData[3].Add(new CALVILIO_ZoneData(18, true));
        ZoneData[3].Add(new CALVILIO_ZoneData(20, false));
        ZoneData[3].Add(new CALVILIO_ZoneData(20, true));

        ZoneData[4].Add(new CALVILIO_ZoneData(25, false));
        ZoneData[4].Add(new CALVILIO_ZoneData(25, true));
        ZoneData[4].Add(new CALVILIO_ZoneData(26, false));
        ZoneData[4].Add(new CALVILIO_ZoneData(26, true));
        ZoneData[4].Add(new CALVILIO_ZoneData(27, false));
        ZoneData[4].Add(new CALVILIO_ZoneData(27, true));
        ZoneData[4].Add(new CALVILIO_ZoneData(5, true));
        ZoneData[4].Add(new CALVILIO_ZoneData(4, false));
        ZoneData[4].Add(new CALVILIO_ZoneData(8, false));
        ZoneData[4].Add(new CALVILIO_ZoneData(8, true));
        ZoneData[4].Add(new CALVILIO_ZoneData(9, false));
        ZoneData[4].Add(new CALVILIO_ZoneData(9, true));
        ZoneData[4].Add(new CALVILIO_ZoneData(21, false));
        ZoneData[4].Add(new CALVILIO_ZoneData(21, true));
        ZoneData[4].Add(new CALVILIO_ZoneData(23, true));

    }

    /// <summary>
    /// Picks the prefab for the bring-back item: ids 0 to 6 map to the listed collectibles, and any
    /// other id falls back to Bag.
    /// </summary>
    private void BringBackItem_instantiation(int id, Vector3 pos)
    {
        GameObject initObject;
        switch (id)
        {
            case 0:
                {
                    initObject = CALVILIO_ObjPlacing.coll_Hat;
                    break;
                }
            case 1:
                {
                    initObject = CALVILIO_ObjPlacing.coll_Cooler;
                    break;
                }
            case 2:
                {
                    initObject = CALVILIO_ObjPlacing.coll_Ring;
                    break;
                }
            case 3:
                {
                    initObject = CALVILIO_ObjPlacing.coll_Chain;
                    break;
                }
            case 4:
                {
                    initObject = CALVILIO_ObjPlacing.coll_Necklace;
                    break;
                }
            case 5:
                {
                    initObject = CALVILIO_ObjPlacing.coll_Necklace1;
                    break;
                }
            case 6:
                {
                    initObject = CALVILIO_ObjPlacing.coll_Necklace2;
                    break;
                }
            default:
                {
                    initObject = CALVILIO_ObjPlacing.Bag;
                    break;
                }
        }

        // The item is raised by half of HeroHeight above pos, while the glow marker below is
        // placed at pos itself.
        BB_CollectionItem = UnityEngine.Object.Instantiate(initObject, new Vector3(pos.x, pos.y + (CALVILIO_Constants.HeroHeight) / 2f, pos.z), Quaternion.Euler(0, 0, 0)) as GameObject;
        BB_CollectionItem.name = "BB_ColItem";
        BB_CollectionItem.tag = CALVILIO_Constants.Tag_BB_Item;
        BB_CollectionItem.layer = LayerMask.NameToLayer(CALVILIO_Constants.layer_CollisionCheck);
        // A BoxCollider is added only when the prefab lacks one, so the resize below always has a
        // collider to change.
        if (BB_CollectionItem.GetComponent<BoxCollider>() == null)
        {
            BB_CollectionItem.AddComponent(typeof(BoxCollider));
        }
        // Keeps the collider's x and z extents and flattens its height to 0.006.
        BB_CollectionItem.GetComponent<BoxCollider>().size = new Vector3(BB_CollectionItem.GetComponent<BoxCollider>().size.x, 0.006f, BB_CollectionItem.GetComponent<BoxCollider>().size.z);
        // Resets the pickup flag so the newly spawned item counts as not yet collected.
        bHasPicked_BBitem = false;

        BB_CollectionItemGlow = UnityEngine.Object.Instantiate(CALVILIO_ObjPlacing.BB_DestinationArea, pos, Quaternion.Euler(0, 0, 0)) as GameObject;
    }

    /// <summary>
    /// Yields the WWW request so the coroutine resumes only after the download finishes; it does
    /// nothing with the result.
    /// </summary>
    public IEnumerator get_GameVersion_fromPHP(WWW url)
    {
        yield return url;
    }

    public void add_LuckyWheel_SpinCount(int count)
    {
        // Adds to the stored value rather than the in-memory field, falling back to the field when
        // no value is stored; it sets the preference but leaves _SaveAll to later callers.
        nLuckyWheel_SpinCount = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_SpinCount, nLuckyWheel_SpinCount) + count;
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_SpinCount, nLuckyWheel_SpinCount);
    }

    public void decrease_LuckyWheel_SpinCount(int count)
    {
        // Clamps at zero: with 1 spin left and count 3, the result is 0, not -2.
        nLuckyWheel_SpinCount = nLuckyWheel_SpinCount - count;
        if (nLuckyWheel_SpinCount < 0)
        {
            nLuckyWheel_SpinCount = 0;
        }
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_SpinCount, nLuckyWheel_SpinCount);

        // Using a spin restarts the 24-hour refill clock from now and sets the hand-animation flag
        // to 1 on the static pHero. All three values are flushed together by _SaveAll.
        fLuckyWheel_Spin_AddedTime = CALVILIO_GameView.currentTimeSecs();
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_SpinTime, fLuckyWheel_Spin_AddedTime);
        CALVILIO_GameView.pHero.nLuckyWheelHandAnim = 1;
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_LW_HandAnim, CALVILIO_GameView.pHero.nLuckyWheelHandAnim);

        CALVILIO_Preference.getInstance()._SaveAll();
    }

    public void bCanAdd_Spin()
    {
        // A free spin is granted only when none are left and at least 86400 seconds (24 hours)
        // have passed since the last stamp. Holding unused spins never earns more this way.
        if (nLuckyWheel_SpinCount <= 0 && (CALVILIO_GameView.currentTimeSecs() - fLuckyWheel_Spin_AddedTime) >= 86400)
        {
            add_LuckyWheel_SpinCount(1);
            // Restamps the time so the next free spin needs another full 24 hours.
            fLuckyWheel_Spin_AddedTime = CALVILIO_GameView.currentTimeSecs();
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_SpinTime, fLuckyWheel_Spin_AddedTime);
            // The wheel animation is started only when no in-app alert is showing, although the
            // spin is added either way.
            if (!CALVILIO_GameView.bInappAlert)
            {
                HomeScreenManager.StartLuckyWheelAnim();
                CALVILIO_GameView.bLuckywheelAddingAnimEnabled = true;
            }
        }
        else
        {
            // Clears the animation flag whenever no spin is granted on this check.
            CALVILIO_GameView.bLuckywheelAddingAnimEnabled = false;
        }
        // Runs on both branches, recording how many bezier UI animations exist.
        nBezierAnimUIelementCount = pBezierAnimation.Count;
    }

    public string getRemainingTimeFr_Spin_Adding()
    {
        double hrs = 24;
        double min = 60;

        // Each field counts down from the elapsed time since the last spin stamp. With an elapsed
        // time of exactly 3600 s: sec = 60 − 0 = 60, mins = 60 − 0 = 60, hr = 24 − 1 = 23, so the
        // result shows 23 : 00 : 00 after the resets below.
        float sec = (float)(60 - ((CALVILIO_GameView.currentTimeSecs() - fLuckyWheel_Spin_AddedTime) % 60));
        float mins = (float)(min - (((CALVILIO_GameView.currentTimeSecs() - fLuckyWheel_Spin_AddedTime) / 60) % 60));
        float hr = (float)(hrs - (((CALVILIO_GameView.currentTimeSecs() - fLuckyWheel_Spin_AddedTime) / 3600) % 24));
        // A full unit (24, 60 or 60) means none of that unit has passed, so it is shown as 0
        // rather than as a three-unit overflow.
        if (hr == 24)
        {
            hr = 0;
        }
        if (mins == 60)
        {
            mins = 0;
        }
        if (sec == 60)
        {
            sec = 0;
        }

        // Once a day has passed, the countdown getter itself may grant the spin and restamp the
        // time, so polling this method also drives the refill.
        if ((CALVILIO_GameView.currentTimeSecs() - fLuckyWheel_Spin_AddedTime) >= 86400)
        {
            bCanAdd_Spin();
        }
        // With zero elapsed time, all three fields reset to 0 and the full "24:00:00" is shown
        // instead of all zeros.
        if (Mathf.Floor(hr) <= 0 && Mathf.Floor(mins) <= 0 && Mathf.Floor(sec) <= 0)
        {
            return "24:00:00";

        }
        else
        {
            // The "{00:00}" format pads each floored part to two digits, for example 7 becomes
            // "07".
            return String.Format("{00:00}", Mathf.Floor(hr)).ToString() + " : " + String.Format("{00:00}", Mathf.Floor(mins)).ToString() + " : " + String.Format("{00:00}", Mathf.Floor(sec)).ToString();
        }
    }

    /// <summary>
    /// The list is rebuilt from PlayerPrefs before canAdd_DailyChallenge runs, because the new day
    /// number is derived from the last stored entry. Returns false and leaves the list untouched
    /// when the level gate fails.
    /// </summary>
    public bool bCanPlayDailyChallenges()
    {
        bool value = false;
        if (bCan_DC_Play())
        {
            pCALVILIO_DailyChallenge = new List<CALVILIO_DailyChallengeDatas>();
            retrive_DailyChallenge_Details();
            canAdd_DailyChallenge();
            value = true;
        }
        return value;
    }
    public bool bCan_DC_Play()
    {
        bool value = false;
        // Daily challenges open only once the unlocked level is above 10.
        if (CALVILIO_GameView.pMapObj.getUnlockedLevel() > 10)
        {
            value = true;
        }
        return value;
    }

    //Saving Daily Challenge Detauls in DB
    public void save_DailyChallenge_Details()
    {
        // Each record is written as JSON followed by '~', so the stored string ends with a '~' and
        // splitting it leaves one trailing empty element.
        string sData = string.Empty;
        for (int i = 0; i < pCALVILIO_DailyChallenge.Count; i++)
        {
            sData += JsonUtility.ToJson(pCALVILIO_DailyChallenge[i]) + "~";
        }
        PlayerPrefs.SetString(CALVILIO_Constants.playerPref_DailyChallengeDatas_New, sData);
        PlayerPrefs.Save();
    }

    //Retriving Saved Daily Challenge Detauls in DB
    private void retrive_DailyChallenge_Details()
    {
        // Stored text equal to the literal "null" creates the first challenge with day 1; any
        // other text is parsed as records.
        string sData = PlayerPrefs.GetString(CALVILIO_Constants.playerPref_DailyChallengeDatas_New);
        if (sData == "null")
        {
            select_DailyChallengeData(pCALVILIO_DailyChallenge.Count, 1);
        }
        else
        {
            string[] DatasList = sData.Split('~');
            // Stops at Length − 1 to skip the empty element left after the final '~'.
            for (int i = 0; i < DatasList.Length - 1; i++)
            {
                pCALVILIO_DailyChallenge.Add(JsonUtility.FromJson<CALVILIO_DailyChallengeDatas>(DatasList[i]));
            }
        }
        // The count is kept one above the list size.
        CALVILIO_GameView.nDailyChallengeCount = (pCALVILIO_DailyChallenge.Count + 1);
    }

    //For Daily Challenge
    public void canAdd_DailyChallenge()
    {
        // Reloads the last-added time from preferences, keeping the field's value as the default.
        fDaily_Challenge_AddedTime = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_DailyChallenge_LastAddedTime, fDaily_Challenge_AddedTime);
        double fElapsedTime = CALVILIO_GameView.currentTimeSecs() - fDaily_Challenge_AddedTime;
        if (fElapsedTime > dailyChallenge_Interval)
        {
            // The cast binds before the division, so the elapsed seconds are truncated and then
            // integer-divided. For example, 2.5 intervals gives 2.
            int currDaysSkipped = (int)fElapsedTime / dailyChallenge_Interval;

            if (pCALVILIO_DailyChallenge.Count != 0)
            {
                // The new day number advances past the last entry's nDay by the skipped days: last
                // day 4 plus 2 skipped gives day 6. An empty list starts at day 1.
                currDaysSkipped = currDaysSkipped + pCALVILIO_DailyChallenge[pCALVILIO_DailyChallenge.Count - 1].nDay;
            }
            else
            {
                currDaysSkipped = 1;
            }
            select_DailyChallengeData(pCALVILIO_DailyChallenge.Count, currDaysSkipped);
        }
    }
    
    /// <summary>
    /// Uses the same countdown arithmetic as the spin timer, based on the challenge stamp and a
    /// fixed 24-hour display. The refresh below, however, uses dailyChallenge_Interval.
    /// </summary>
    public string getRemainingTimeFor_DailyChallenge()
    {
        double hrs = 24;
        double min = 60;

        float sec = (float)(60 - ((CALVILIO_GameView.currentTimeSecs() - fDaily_Challenge_AddedTime) % 60));
        float mins = (float)(min - (((CALVILIO_GameView.currentTimeSecs() - fDaily_Challenge_AddedTime) / 60) % 60));
        float hr = (float)(hrs - (((CALVILIO_GameView.currentTimeSecs() - fDaily_Challenge_AddedTime) / 3600) % 24));
        if (hr == 24)
        {
            hr = 0;
        }
        if (mins == 60)
        {
            mins = 0;
        }
        if (sec == 60)
        {
            sec = 0;
        }

        // A refresh here can append a challenge and restamp the time inside
        // select_DailyChallengeData.
        if ((CALVILIO_GameView.currentTimeSecs() - fDaily_Challenge_AddedTime) > dailyChallenge_Interval)
        {
            canAdd_DailyChallenge();
        }
        if (Mathf.Floor(hr) <= 0 && Mathf.Floor(mins) <= 0 && Mathf.Floor(sec) <= 0)
        {
            return "24 : 00 : 00";
        }
        else
        {
            return String.Format("{00:00}", Mathf.Floor(hr)).ToString() + " : " + String.Format("{00:00}", Mathf.Floor(mins)).ToString() + " : " + String.Format("{00:00}", Mathf.Floor(sec)).ToString();
        }
    }

    /// <summary>
    /// Each object is serialized to JSON, ASCII-encoded and terminated by a zero byte. The
    /// concatenated bytes are encrypted and inserted, or updated if a row for (_levelID, _Type)
    /// already exists.
    /// </summary>
    private void Save_DailyChallenge_ObjPlacedInfo(int _levelID, int _Type, List<CALVILIO_ObjInfo> pObjInfo)
    {
        List<string> sData = new List<string>();
        for (int i = 0; i < pObjInfo.Count; i++)
        {
            string sJson = JsonUtility.ToJson(pObjInfo.ElementAt(i));
            sData.Add(sJson);
        }
        byte[] data = sData.SelectMany(s => Encoding.ASCII.GetBytes(s + "\0")).ToArray();
        if (!pSaveDC_Datas.isAlreadyPresent(_levelID, _Type))
        {
            pSaveDC_Datas.insertTableInfo(_levelID, _Type, CALVILIO_EncodeDecode.encrypt(data));
        }

        else
        {
            pSaveDC_Datas.updateTableInfo(_levelID, _Type, CALVILIO_EncodeDecode.encrypt(data));
        }
    }

    private List<CALVILIO_ObjInfo> retrive_Saved_DailyChallenge_ObjPlacedInfos(int _levelID, int _Type)
    {
        // Returns null when no row exists for the key, so callers must handle a missing save.
        byte[] dataBinary = pSaveDC_Datas.getTableData(_levelID, _Type);

        if (dataBinary == null)
        {
            return null;
        }
        List<string> sData = new List<string>();
        // Splits the buffer at zero bytes. After copying a record, i jumps to its terminator and
        // the loop's i++ skips it: "ab\0c\0" yields "ab" (i goes to 2 then 3), then "c" (i goes to
        // 4 then 5), and then stops. Each record must end with a zero byte, as
        // Save_DailyChallenge_ObjPlacedInfo writes it.
        for (int i = 0; i < dataBinary.Length; i++)
        {
            int start = i;
            int end = i;
            while (dataBinary[end] != 0)
            {
                end++;
            }
            int len = end - start;
            byte[] b = new byte[len];
            Array.Copy(dataBinary, start, b, 0, len);
            sData.Add(Encoding.ASCII.GetString(b));
            i += len;
        }
        List<CALVILIO_ObjInfo> pObjInfo = new List<CALVILIO_ObjInfo>();
        for (int i = 0; i < sData.Count; i++)
        {
            pObjInfo.Add(JsonUtility.FromJson<CALVILIO_ObjInfo>(sData.ElementAt(i)));
        }

        return pObjInfo;
    }

    private void Save_DailyChallenge_LevelData(int _levelID, int _Type, CALVILIO_Missions pMission)
    {
        //we use an string formatter to get the Uns eriolized json.So we need to conver the array to string
        if (pMission.nMissionType == 5)
        {
            // This runs on the object the caller passed, so the caller's mission also goes through
            // ConvertArrayToString before being serialized.
            pCALVILIO_LevGenerator.ConvertArrayToString(ref pMission);
        }

        // Stored as UTF-8 JSON, encrypted, then inserted or updated under (_levelID, _Type), like
        // the object info above.
        byte[] dataToBeSaved = System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(pMission));
        if (!pSaveDC_Datas.isAlreadyPresent(_levelID, _Type))
        {
            pSaveDC_Datas.insertTableInfo(_levelID, _Type, CALVILIO_EncodeDecode.encrypt(dataToBeSaved));
        }
        else
        {
            pSaveDC_Datas.updateTableInfo(_levelID, _Type, CALVILIO_EncodeDecode.encrypt(dataToBeSaved));
        }
    }

    private CALVILIO_Missions retrive_Saved_DailyChallenge_LevelData(int _levelID, int _Type)
    {
        byte[] pDataRaw = pSaveDC_Datas.getTableData(_levelID, _Type);
        if (pDataRaw == null)
        {
            return null;
        }
        CALVILIO_Missions pMissionData = JsonUtility.FromJson<CALVILIO_Missions>(System.Text.Encoding.UTF8.GetString(pDataRaw));
        // Mission type 5 is turned back into its array form, mirroring the conversion done before
        // saving.
        if (pMissionData.nMissionType == 5)
        {
            pCALVILIO_LevGenerator.GetArrayFromString(ref pMissionData);
        }
        return pMissionData;
    }

    private void select_DailyChallengeData(int index, int days = 1)
    {
        // Rows of the predefined table are used in order while index is within its row count and
        // prefill is 1. Otherwise the zone and mode come from a weighted random pick.
        if (index < nPreDefinedLevelInfo_DailyChallenge.GetLength(0) && nDailyChallenge_PrefillLevSel == 1)
        {
            pMissionData = pCALVILIO_LevGenerator.LevelGenerationDatas_DailyChallenge(index, nPreDefinedLevelInfo_DailyChallenge[index, 0], nPreDefinedLevelInfo_DailyChallenge[index, 1]);
        }
        else
        {
            int zoneAndMode = DailyChallenge_ModeSelection();
            int _zone, _mode;

            // Splits the 0 to 29 pick into zone and mode: 17 gives zone (17 / 5) % 6 = 3 and mode
            // 17 % 5 = 2.
            _zone = (zoneAndMode / 5) % 6;
            _mode = zoneAndMode % 5;

            pMissionData = pCALVILIO_LevGenerator.LevelGenerationDatas_DailyChallenge(index, _zone, _mode);
        }

        // The chosen zone entry sets the start path and direction.
        pCalvilioZoneData = selectStartPathInfo(pMissionData.nZoneID);
        pMissionData.nStartPathID = pCalvilioZoneData.nPathID;
        pMissionData.bTravRev = pCalvilioZoneData.bIsReverse;

        // Non bring-back missions start at point 2, or 3 points before the path's end when
        // reversed. Bring-back missions use 7 from either end instead.
        if (pMissionData.nMissionType != (int)MissionType.BringBack)
        {
            if (pCalvilioZoneData.bIsReverse)
            {
                pMissionData.nStartPointID = PlayerObj.pointCount[pCalvilioZoneData.nPathID] - 3;
            }
            else
            {
                pMissionData.nStartPointID = 2;
            }
        }
        else
        {
            if (pCalvilioZoneData.bIsReverse)
            {
                pMissionData.nStartPointID = PlayerObj.pointCount[pCalvilioZoneData.nPathID] - 7;
            }
            else
            {
                pMissionData.nStartPointID = 7;
            }
        }

        pMissionData.nRetryCount = 0;
        pMissionData.nLevelStarCount = -1;
        // The speed factor comes from the unlocked level and is floored at 0.9.
        pMissionData.spdFactor = Mission_Spd_Adjustments(CALVILIO_GameView.pMapObj.getUnlockedLevel());
        if (pMissionData.spdFactor < 0.9f)
        {
            pMissionData.spdFactor = 0.9f;
        }

        ////Save in Daily Challenge DataBase
        Save_DailyChallenge_LevelData(index, 1, pMissionData);

        // Sets the mission text shown for the challenge. For counted goals, ReplaceWord is passed
        // a token ("2", "99" or "999") and the target count. Mission types not listed here leave
        // MissionInfo as it was.
        switch (pMissionData.nMissionType)
        {
            case (int)MissionType.CollectObjects:
                {
                    CALVILIO_GameView.MissionInfo = CALVILIO_Constants.CollectObjects;
                    break;
                }
            case (int)MissionType.TryElements:
                {
                    switch (pMissionData.nChallengesInnerItemType)
                    {
                        case (int)TryElementsObjects.Ball:
                            {
                                CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.KickBall, "2", pMissionData.nTargetCount.ToString());
                                break;
                            }
                        case (int)TryElementsObjects.Bottle:
                            {
                                CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ThrowBottle, "2", pMissionData.nTargetCount.ToString());
                                break;
                            }
                        case (int)TryElementsObjects.Hurtle:
                            {
                                CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.JumpHurdles, "99", pMissionData.nTargetCount.ToString());
                                break;
                            }
                        case (int)TryElementsObjects.Boxes:
                            {
                                CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.SlideObstacles, "99", pMissionData.nTargetCount.ToString());
                                break;
                            }
                    }
                    break;
                }
            case (int)MissionType.CatchRobber:
                {
                    switch (pMissionData.nCatchingInnerItemType)
                    {
                        case (int)CatchRobbTypes.Time:
                            {
                                CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(pCalvilioTranslator.getString("CatchRobInSec"), "999", pMissionData.nTargetCount.ToString());
                                break;
                            }
                        case (int)CatchRobbTypes.Distance:
                            {
                                CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(pCalvilioTranslator.getString("CatchRobInMts"), "999", pMissionData.nTargetCount.ToString());
                                break;
                            }
                        case (int)CatchRobbTypes.Sense:
                            {
                                CALVILIO_GameView.MissionInfo = CALVILIO_Constants.CatchRobber;
                                break;
                            }
                    }
                    break;
                }
            case (int)MissionType.FindWord:
                {
                    CALVILIO_GameView.MissionInfo = CALVILIO_Constants.FindWord;
                    break;
                }
            case (int)MissionType.BringBack:
                {
                    // The BringBackItems enum name at index nBringBackItemInnerType is used as the
                    // translation key.
                    CALVILIO_GameView.MissionInfo = pCalvilioTranslator.getString((System.Enum.GetNames(typeof(BringBackItems)).GetValue(pMissionData.nBringBackItemInnerType)).ToString());
                    break;
                }
            case (int)MissionType.ReachFarBlocks:
                {
                    CALVILIO_GameView.MissionInfo = CALVILIO_Constants.CollectBelowObjects;
                    break;
                }

        }

        // The first roll picks the reward kind: below 40 gives type 0 with 500, 1000 or 2000;
        // below 70 gives type 2 with 1, 2 or 3; otherwise type 1 with 2, 3 or 5. A second roll
        // picks the tier: below 35, below 85, or above. Rolls of 55 then 90 give type 2 with value
        // 3.
        int nRewardSelector = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_Hero, "sysRandomWithSeed_Hero");
        if (nRewardSelector < 40)
        {
            int nValue = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_Hero, "sysRandomWithSeed_Hero");
            int value;
            if (nValue < 35)
            {
                value = 500;
            }
            else if (nValue < 85)
            {
                value = 1000;
            }
            else
            {
                value = 2000;
            }
            pCALVILIO_DailyChallenge.Add(new CALVILIO_DailyChallengeDatas(days, CALVILIO_GameView.MissionInfo, 0, value)); //typde of Datas
        }
        else if (nRewardSelector < 70)
        {
            int nValue = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_Hero, "sysRandomWithSeed_Hero");
            int value;
            if (nValue < 35)
            {
                value = 1;
            }
            else if (nValue < 85)
            {
                value = 2;
            }
            else
            {
                value = 3;
            }
            pCALVILIO_DailyChallenge.Add(new CALVILIO_DailyChallengeDatas(days, CALVILIO_GameView.MissionInfo, 2, value)); //typde of Datas
        }
        else
        {
            int nValue = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_Hero, "sysRandomWithSeed_Hero");
            int value;
            if (nValue < 35)
            {
                value = 2;
            }
            else if (nValue < 85)
            {
                value = 3;
            }
            else
            {
                value = 5;
            }
            pCALVILIO_DailyChallenge.Add(new CALVILIO_DailyChallengeDatas(days, CALVILIO_GameView.MissionInfo, 1, value)); //typde of Datas
        }

        // Persists the whole list, then stamps the add time, which restarts the challenge
        // countdown.
        save_DailyChallenge_Details();

        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallenge_LastAddedTime, (double)CALVILIO_GameView.currentTimeSecs());
        CALVILIO_GameView.nDailyChallengeCount = (pCALVILIO_DailyChallenge.Count + 1);
    }

    private int DailyChallenge_ModeSelection()
    {
        // The 30 weights sum to 3975, which equals the modulus used for dice below, so the
        // cumulative walk finds a bucket for any dice value.
        int[] percentageDistibution_Zone = new int[30]
        { 100,  75,  50,  50, 100,
          200, 250, 150, 175, 250,
          225, 125, 250, 150, 150,
          100, 125, 150, 200, 200,
           75, 100, 125, 150, 150,
           25,  50,  50, 100,  75 };
        System.Random rnd = new System.Random();
        int cumulat = 0;
        int j = CALVILIO_GameView.RandomValueGen_Obj(0, percentageDistibution_Zone.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_Hero, "sysRandomWithSeed_Hero");
        // Draws dice from an unseeded System.Random, unlike the seeded generator used elsewhere,
        // so the chosen zone and mode are not reproducible from the seed.
        int dice = ((((((rnd.Next() % 89) + (rnd.Next() % 991) + (rnd.Next() % 9967))%3975))));
        // Returns the first index whose running total reaches dice. For dice 400, the totals are
        // 375 at index 4 and 575 at index 5, so the result is 5, which select_DailyChallengeData
        // splits into zone 1, mode 0.
        for (int i = 0; i < percentageDistibution_Zone.Length; i++)
        {
            cumulat = cumulat + percentageDistibution_Zone[i];
            if (cumulat >= dice)
            {
                j = i;
                break;
            }
        }
        return j;
    }

    private void FontSizeDeclaration()
    {
    }

    private void Copy_v111_DailyChallengeDatas()
    {
        // Runs at most once: it exits when the marker key is already set or when there is no old
        // data to copy.
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_DailyChallengeDatas_v111) || !CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_DailyChallengeDatas))
        {
            return;
        }
        // The marker is set before parsing, so a failed copy is not retried.
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallengeDatas_v111, 1);
        PlayerPrefs.SetString(CALVILIO_Constants.playerPref_DailyChallengeDatas_New, CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_DailyChallengeDatas, string.Empty));
        string sData = PlayerPrefs.GetString(CALVILIO_Constants.playerPref_DailyChallengeDatas_New);
        string[] DatasList = sData.Split('~');
        // Parses each record only to validate it; the results are discarded.
        try
        {
            for (int i = 0; i < DatasList.Length - 1; i++)
            {
                JsonUtility.FromJson<CALVILIO_DailyChallengeDatas>(DatasList[i]);
            }
        }
        catch (Exception)
        {
            // On any parse error, both the copied list and its last-added time are removed instead
            // of keeping unreadable data.
            PlayerPrefs.DeleteKey(CALVILIO_Constants.playerPref_DailyChallengeDatas_New);
            PlayerPrefs.DeleteKey(CALVILIO_Constants.playerPref_DailyChallenge_LastAddedTime);
        }
    }
}
