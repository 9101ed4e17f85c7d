/// <summary> CALVILIO_Hero
///  
/// Comments : Controll player movment and collision
/// </summary>
/// 
using UnityEngine;
using System.Linq;
using System.IO;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{

    /// <summary>
    /// When PlayerObj.bTotalTarReached is set, picks a turn toward the AI player and passes it to
    /// PlayerObj.findNearstPath. The previous path and its last and before-last points are recorded
    /// before the search runs. Because currentPoint - 1 is indexed in both branches, currentPoint
    /// must be at least 1 here.
    /// </summary>
    public void NxtPathSelectionWhileUsing_UseKey()
    { 
        if (PlayerObj.bTotalTarReached)
        {
            // nUserInput carries the side chosen by selectpathNearToAI into findNearstPath below.
            // It is cleared to 0 after that call.
            nUserInput = selectpathNearToAI();

            if (PlayerObj.bTraverseReverse)                                                 // Traveling Reverse Path
            {
                // In reverse travel the last point is currentPoint - 1 and the one before it is
                // currentPoint; the forward branch swaps the two. Each record holds [path index,
                // point index].
                PlayerObj.prevPathIndex = PlayerObj.currentPathIndex;
                PlayerObj.bTravRevFrPrevPath = PlayerObj.bTraverseReverse;
                PlayerObj.prevPathID_LastPointID[0, 0] = PlayerObj.currentPathIndex;
                PlayerObj.prevPathID_LastPointID[0, 1] = PlayerObj.currentPoint - 1;
                PlayerObj.prevPathID_BeforeLastPointID[0, 0] = PlayerObj.currentPathIndex;
                PlayerObj.prevPathID_BeforeLastPointID[0, 1] = PlayerObj.currentPoint;
                // The two waypoint positions go in travel order, before-last point first. Example:
                // reverse with currentPoint 5 passes waypoint 5, then waypoint 4.
                bNxtPathAvail = PlayerObj.findNearstPath(PlayerObj.currentPathIndex,
                                                  PlayerObj.waypoints[PlayerObj.currentPoint].position,
                                                  PlayerObj.waypoints[PlayerObj.currentPoint - 1].position, nUserInput, true);
            } else                                                                          // Traveling Forward Path
            {
                PlayerObj.prevPathIndex = PlayerObj.currentPathIndex;
                PlayerObj.bTravRevFrPrevPath = PlayerObj.bTraverseReverse;
                PlayerObj.prevPathID_LastPointID[0, 0] = PlayerObj.currentPathIndex;
                PlayerObj.prevPathID_LastPointID[0, 1] = PlayerObj.currentPoint;
                PlayerObj.prevPathID_BeforeLastPointID[0, 0] = PlayerObj.currentPathIndex;
                PlayerObj.prevPathID_BeforeLastPointID[0, 1] = PlayerObj.currentPoint - 1;


                // Forward example: currentPoint 5 passes waypoint 4, then waypoint 5, and records
                // LastPointID 5 and BeforeLastPointID 4.
                bNxtPathAvail = PlayerObj.findNearstPath(PlayerObj.currentPathIndex,
                                                    PlayerObj.waypoints[PlayerObj.currentPoint - 1].position,
                                                    PlayerObj.waypoints[PlayerObj.currentPoint].position, nUserInput, true);
            }

            // Only a found next path marks movement in the current path as finished. When none is
            // found, bMovingFinishdInPath keeps its old value.
            if (bNxtPathAvail)
            {
                PlayerObj.bMovingFinishdInPath = true;
            }
            // Reset to 0 after each use, whether or not a path was found.
            nUserInput = 0;
        }

        // collider normal size
        if (playerCollisionStates == 2)
        {
            // Only collision state 2 restores full scale here; other states leave the player's
            // scale as it is.
            player.transform.localScale = new Vector3(1F, 1F, 1F);
        }
    }

    /// <summary>
    /// The turn input (0 straight, 1 left, 2 right) whose next path leads nearest to the robber;
    /// the robber's own path wins outright.
    /// </summary>
    public int selectpathNearToAI()
    {
        // With no usable side, the default stays 0.
        int nInput = 0;
        float fMinDist = float.MaxValue;
        for (int side = 0; side < 3; side++)
        {
            // -1 marks a side with no adjacent path, and that side is skipped.
            int adj = PlayerObj.getAdjPathID(PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse, side);
            if (adj == -1)
                continue;
            // The AI player's own path returns at once, before any distance is measured, so no
            // later side can beat it.
            if (adj == CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex)
                return side;
            // Both endpoints of each candidate path are measured, because the AI player may be
            // nearer either end. The smallest endpoint distance over all sides wins, and the
            // strict comparison lets an equal distance keep the earlier side. Example: side 0 ends
            // at 12 and 40 units and side 2 ends at 30 and 8 units, so side 2 is returned.
            foreach (int pnt in new int[] { 0, PlayerObj.pointCount[adj] - 1 })
            {
                // pointPos stores x, y and z for each path and point, and they are rebuilt into a
                // Vector3 here.
                float fDist = Vector3.Distance(new Vector3(PlayerObj.pointPos[adj, pnt, 0], PlayerObj.pointPos[adj, pnt, 1], PlayerObj.pointPos[adj, pnt, 2]), CALVILIO_AIPlayer.AI_Player.transform.position);
                if (fDist < fMinDist)
                {
                    fMinDist = fDist;
                    nInput = side;
                }
            }
        }
        return nInput;
    }

    /// <summary>
    /// Checks the AI-mode player against moving vehicles and placed objects on path AIPlayerPathID.
    /// Distances run along the path from its start, and offsets are lateral. The method returns 0
    /// or 1 from the placed-object checks and 11 otherwise. Lane changes are not returned but
    /// written to fprevOffet and fDestinationLaneOffset. Both loops run in list order, so a later
    /// match overwrites an earlier lane change, and a lane change set in the first loop stays set
    /// even when the second loop returns.
    /// </summary>
    public int AIMode_CollisonCheck(float PlayerdistFrmStrtPnt, Vector3 playerPos, float offset, bool TravRev, float TotPathLength, float playerSpd, int AIPlayerPathID)   //player offset should be Zero
    {
        if (TravRev)
        {
            // In reverse travel the offset is negated, the same flip applied to vehicle offsets
            // below, so both are compared with one sign convention.
            offset = -offset;
        }
        for (int i = 0; i < PlayerObj.pObj.movingObj.Count; i++)
        {
            // A vehicle's position is its distance from the start minus its width.
            float movingObjPos = PlayerObj.pObj.movingObj[i].fDistFrmStrtPnt - PlayerObj.pObj.movingObj[i].fWidth;
            float playerDist = PlayerdistFrmStrtPnt;
            float movingObjOffset = PlayerObj.pObj.movingObj[i].fOffset;
            int nCurPathID;
            bool bTrav;
            // Once a vehicle has crossed onto its destination path, that path and its direction
            // replace the ones it started on.
            if (PlayerObj.pObj.movingObj[i].bVehicleCrossedCurPath)
            {
                nCurPathID = PlayerObj.pObj.movingObj[i].VehicleDestPathID;
                bTrav = PlayerObj.pObj.movingObj[i].bVehicleDestPathTravRev;
            }
            else
            {
                nCurPathID = PlayerObj.pObj.movingObj[i].nPathId;
                bTrav = PlayerObj.pObj.movingObj[i].bTravRev;
            }
            if (bTrav)
            {
                movingObjOffset = -movingObjOffset;
                if (PlayerObj.pObj.movingObj[i].bVehicleCrossedCurPath)
                {
                    // A reversed vehicle that has crossed is measured from the far end, using the
                    // player's TotPathLength; otherwise the width-adjusted value above stays.
                    movingObjPos = TotPathLength - PlayerObj.pObj.movingObj[i].fDistFrmStrtPnt;
                }
            }
            if (TravRev)
            {
                // In reverse travel the player distance is mirrored and pulled back by 1.5.
                // Example: TotPathLength 100 and distance 30 give 68.5.
                playerDist = TotPathLength - PlayerdistFrmStrtPnt - 1.5f;
            }
            if (AIPlayerPathID == nCurPathID)
            {
                // A vehicle overlaps when it is within 2 units along the path and within
                // fTotalOffsetDeviation sideways. The destination lane is then on the vehicle's
                // opposite side. Example: deviation 1.5 and vehicle offset -1.5 give 1.5, or -1.5
                // when reversing. A vehicle at offset exactly 0 counts as non-negative and sends
                // the player to -deviation.
                if (playerDist <= movingObjPos + 2f && playerDist >= movingObjPos - 2f
                        && offset >= movingObjOffset - PlayerObj.fTotalOffsetDeviation && offset <= movingObjOffset + PlayerObj.fTotalOffsetDeviation)
                {
                    // The current lane offset is saved in fprevOffet before a new destination is
                    // set; every lane-change branch in this method does the same.
                    fprevOffet = offset_Laneoffset;
                    if (movingObjOffset < 0)
                    {
                        fDestinationLaneOffset = PlayerObj.fTotalOffsetDeviation;     //2st Lane
                    }
                    else
                    {
                        fDestinationLaneOffset = -PlayerObj.fTotalOffsetDeviation;    //1st Lane
                    }
                    if (TravRev)
                    {
                        fDestinationLaneOffset = -fDestinationLaneOffset;
                    }
                }
            }
        }
        for (int i = 0; i < PlayerObj.pObj.ObjListInCurPathOfHero.Count; i++)
        {
            float ObjChkDist;
            // The object distance is mirrored in reverse travel, while the tests below compare it
            // with PlayerdistFrmStrtPnt unmirrored.
            if (!TravRev)
            {
                ObjChkDist = PlayerObj.pObj.ObjListInCurPathOfHero[i].fDistFrmStrtPnt;
            }
            else
            {
                ObjChkDist = TotPathLength - PlayerObj.pObj.ObjListInCurPathOfHero[i].fDistFrmStrtPnt;
            }

            // objPlaceType 1 objects, except types 4 and 6, are tested as a box. fLength is the
            // lateral extent around fOffset, and fWidth is the extent along the path around
            // ObjChkDist. Example: fOffset 0, fLength 2, fWidth 4 and ObjChkDist 50 hit when the
            // offset is in [-1, 1] and the distance is in [48, 52]. Types 0 and 1 end the check at
            // once. Type 5 sets a lane change and the loop continues. Other types pass with no
            // effect.
            if (PlayerObj.pObj.ObjListInCurPathOfHero[i].objPlaceType == 1 &&
                PlayerObj.pObj.ObjListInCurPathOfHero[i].objType != 4 &&
                PlayerObj.pObj.ObjListInCurPathOfHero[i].objType != 6)
            {
                if (AIPlayerPathID == PlayerObj.pObj.ObjListInCurPathOfHero[i].nPathId && 
                    offset >= PlayerObj.pObj.ObjListInCurPathOfHero[i].fOffset - (PlayerObj.pObj.ObjListInCurPathOfHero[i].fLength / 2) &&
                    offset <= PlayerObj.pObj.ObjListInCurPathOfHero[i].fOffset + (PlayerObj.pObj.ObjListInCurPathOfHero[i].fLength / 2) &&
                    PlayerdistFrmStrtPnt <= ObjChkDist + (PlayerObj.pObj.ObjListInCurPathOfHero[i].fWidth / 2) &&
                    PlayerdistFrmStrtPnt >= ObjChkDist - (PlayerObj.pObj.ObjListInCurPathOfHero[i].fWidth / 2)) 
                {
                        

                    if (PlayerObj.pObj.ObjListInCurPathOfHero[i].objType == 0) // destroyer
                    {
                        return 0;
                    }
                    else if (PlayerObj.pObj.ObjListInCurPathOfHero[i].objType == 1) // district
                    {
                        return 1;
                    }
                    else if (PlayerObj.pObj.ObjListInCurPathOfHero[i].objType == 5) // speedup slow down
                    {
                        fprevOffet = offset_Laneoffset;
                        // FindAImodeDestinationOffset receives half of fLength, not the full
                        // length.
                        fDestinationLaneOffset = FindAImodeDestinationOffset(offset, PlayerObj.pObj.ObjListInCurPathOfHero[i].fOffset, PlayerObj.pObj.ObjListInCurPathOfHero[i].fLength / 2, TravRev);
                    }
                }
            }
            else if (PlayerObj.pObj.ObjListInCurPathOfHero[i].objPlaceType == 0 && ObjChkDist + (PlayerObj.pObj.ObjListInCurPathOfHero[i].fWidth / 2) >= PlayerdistFrmStrtPnt)
            {
                // objPlaceType 0 objects count only while not behind the player (see the else-if
                // above). Their lateral window is widened on each side by a third of
                // AIPlayerWidth. Types other than 2 and 5 have no effect here.
                if (AIPlayerPathID == PlayerObj.pObj.ObjListInCurPathOfHero[i].nPathId &&
                     offset >= PlayerObj.pObj.ObjListInCurPathOfHero[i].fOffset - (PlayerObj.pObj.ObjListInCurPathOfHero[i].fLength / 2) - (CALVILIO_Constants.AIPlayerWidth/3) &&
                    offset <= PlayerObj.pObj.ObjListInCurPathOfHero[i].fOffset + (PlayerObj.pObj.ObjListInCurPathOfHero[i].fLength / 2) + (CALVILIO_Constants.AIPlayerWidth / 3) &&
                    PlayerdistFrmStrtPnt <= ObjChkDist + (PlayerObj.pObj.ObjListInCurPathOfHero[i].fWidth / 2) &&
                    PlayerdistFrmStrtPnt >= ObjChkDist - (PlayerObj.pObj.ObjListInCurPathOfHero[i].fWidth / 2))
                {
                        if (PlayerObj.pObj.ObjListInCurPathOfHero[i].objType == 2) //cloud
                        {
                            // Only a cloud at offset exactly 0 stops the player; an off-centre
                            // cloud leads to a lane change instead.
                            if (PlayerObj.pObj.ObjListInCurPathOfHero[i].fOffset == 0)
                            {
                                return 0;      //stop the vehicle if the Cloud is in front of it
                            }
                            else
                            {
                                //overstep cloud the Vehicle from Cloud.
                                fprevOffet = offset_Laneoffset;
                                fDestinationLaneOffset = FindAImodeDestinationOffset(offset, PlayerObj.pObj.ObjListInCurPathOfHero[i].fOffset, PlayerObj.pObj.ObjListInCurPathOfHero[i].fLength / 2, TravRev);
                            }
                        }
                        // This is a separate if, not an else, and applies the same type 5 lane
                        // change as the objPlaceType 1 branch.
                        if (PlayerObj.pObj.ObjListInCurPathOfHero[i].objType == 5)
                        {
                            fprevOffet = offset_Laneoffset;
                            fDestinationLaneOffset = FindAImodeDestinationOffset(offset, PlayerObj.pObj.ObjListInCurPathOfHero[i].fOffset, PlayerObj.pObj.ObjListInCurPathOfHero[i].fLength / 2, TravRev); 
                        }
                }
            }
        }
        // 11 means nothing on this path stopped the player. Any lane change set by the loops
        // remains in effect.
        return 11;
    }

    /// <summary>
    /// Picks a lateral target that clears an object centred at objOff with half length objLen,
    /// measured against centerOffset. If the object lies entirely on one side of center, the target
    /// is center; otherwise it is the side away from the object, at plus or minus
    /// fTotalOffsetDeviation. An object exactly at center sends the player to +deviation. Example:
    /// center 0, deviation 1.5, objOff -2 and objLen 1 give a far edge of -1, so the target is 0;
    /// objOff -0.5 with objLen 1 reaches 0.5, so the target is 1.5.
    /// </summary>
    public float FindAImodeDestinationOffset(float curOff, float objOff, float objLen, bool TravRev)
    {
        float nDestOff = 0;
        /* Calculation of destination offset */
        if (objOff == centerOffset)
        {
            nDestOff = PlayerObj.fTotalOffsetDeviation;
        }
        else if (objOff < centerOffset)
        {
            if (objOff + objLen < centerOffset)
            {
                nDestOff = centerOffset;
            }
            else
            {
                nDestOff = PlayerObj.fTotalOffsetDeviation;
            }
        }
        else if (objOff > centerOffset)
        {
            if (objOff - objLen > centerOffset)
            {
                nDestOff = centerOffset;
            }
            else
            {
                nDestOff = -PlayerObj.fTotalOffsetDeviation;
            }
        }
        // In reverse travel the result is negated, matching the flip the caller applied to its
        // offset.
        if (TravRev)
        {
            nDestOff = -nDestOff;
        }
        return nDestOff;
    }

    /// <summary>
    /// Registers every store item and every deal with its Google Play ID, App Store ID and product
    /// type. InitializeBuilder is called only after all products are added, and this object is then
    /// set as the purchase listener. StartPurchase dereferences pCALVILIO_IAPManagerAssist, so this
    /// method must run before any purchase is started.
    /// </summary>
    public void INAPP_Init()
    {
        pCALVILIO_IAPManagerAssist = new CALVILIO_IAPManagerAssist(puplicKey);

        for (int i = 0; i < pPurchaseItemsData_Store.Count; i++)
        {
            pCALVILIO_IAPManagerAssist.AddProduct(pPurchaseItemsData_Store[i].ProductID_GooglePlayStore, pPurchaseItemsData_Store[i].ProductID_IOSAppStore, pPurchaseItemsData_Store[i].ProductType);
        }
        for (int i = 0; i < pPurchaseItemsData_Deals.Count; i++)
        {
            pCALVILIO_IAPManagerAssist.AddProduct(pPurchaseItemsData_Deals[i].ProductID_GooglePlayStore, pPurchaseItemsData_Deals[i].ProductID_IOSAppStore, pPurchaseItemsData_Deals[i].ProductType);
        }
        pCALVILIO_IAPManagerAssist.InitializeBuilder();
        pCALVILIO_IAPManagerAssist.setPurchaseListner(this);
    }

    public void StartPurchase(string productID)
    {
        // A request made before initialisation succeeds, or while another purchase is in progress,
        // is dropped here without reaching the manager.
        if (pCALVILIO_IAPManagerAssist.isInitialisedSuccess() == true && pCALVILIO_IAPManagerAssist.isAnyPurchaseInProgress() == false)
        {
            pCALVILIO_IAPManagerAssist.startPurchase(productID);
        }
    }

    /// <summary>
    /// Gives the screen code that is passed first to post_Analytics_Purchase. Screen mode is
    /// checked before the alerts, so modes 6 and 16 win even while an alert is up. An in-app alert
    /// maps nAlertWin 1 to 4 onto codes 3 to 6. Any other state, including an in-app alert with a
    /// different nAlertWin, gives 0, the same code as screen mode 6.
    /// </summary>
    private int getCurPurchaseScreenName()
    {
        int screenName = 0;

        if (CALVILIO_GameView.nScreenMode == 6)
        {
            screenName = 0;
        }
        else if (CALVILIO_GameView.nScreenMode == 16)
        {
            screenName = 1;
        }
        else if (CALVILIO_GameView.bNoMoreLiveAlert)
        {
            screenName = 2;
        }
        else if (CALVILIO_GameView.bInappAlert)
        {
            if (CALVILIO_GameView.nAlertWin == 1)
            {
                screenName = 3;
            }
            else if (CALVILIO_GameView.nAlertWin == 2)
            {
                screenName = 4;
            }
            else if (CALVILIO_GameView.nAlertWin == 3)
            {
                screenName = 5;
            }
            else if (CALVILIO_GameView.nAlertWin == 4)
            {
                screenName = 6;
            }
        }

        return screenName;
    }

    /// <summary>
    /// Shows the spinner, sets bCanShowAdOnForeGround to false and posts analytics with status 0.
    /// PurchaseSuccess posts status 1 and PurchaseFailed posts status 2.
    /// </summary>
    public void PurchaseStarted(string productID)
    {
        setActivitySpinner(true);
        bCanShowAdOnForeGround = false;
        post_Analytics_Purchase(getCurPurchaseScreenName(), productID, 0);
    }

    /// <summary>
    /// Grants the bought product by comparing productID with each item's App Store and Google Play
    /// ID in list order; the first match is granted. Store items 0–4 give coins, 5–8 keys, 9–11
    /// lives and 12–13 lucky-wheel spins, and deals 0–5 give bundles. Each comparison indexes its
    /// list, so the lists must hold as many entries as the branches reached. An unmatched ID grants
    /// nothing but still runs the save, analytics and remove-ads steps at the end.
    /// </summary>
    public void PurchaseSuccess(string productID)
    {
        setActivitySpinner(false);

        if (productID == pPurchaseItemsData_Store[0].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[0].ProductID_GooglePlayStore)
        {
            // On screen mode 6 the grant goes to purchase_Items_Adding_Anim as a kind (2 coins, 1
            // keys, 0 lives) plus old and new totals, and nothing is added here. In other modes
            // the total is raised and written to preferences at once. Example: 10000 coins and
            // this pack pass 10000 and 16000.
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(2, CALVILIO_Constants.nTotNoOfCoins, CALVILIO_Constants.nTotNoOfCoins + 6000);
            }
            else
            {
                CALVILIO_Constants.nTotNoOfCoins += 6000;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
            }
        }
        else if (productID == pPurchaseItemsData_Store[1].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[1].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(2, CALVILIO_Constants.nTotNoOfCoins, CALVILIO_Constants.nTotNoOfCoins + 30000);
            }
            else
            {
                CALVILIO_Constants.nTotNoOfCoins += 30000;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
            }
        }
        else if (productID == pPurchaseItemsData_Store[2].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[2].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(2, CALVILIO_Constants.nTotNoOfCoins, CALVILIO_Constants.nTotNoOfCoins + 125000);
            }
            else
            {
                CALVILIO_Constants.nTotNoOfCoins += 125000;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
            }
        }
        else if (productID == pPurchaseItemsData_Store[3].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[3].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(2, CALVILIO_Constants.nTotNoOfCoins, CALVILIO_Constants.nTotNoOfCoins + 400000);
            }
            else
            {
                CALVILIO_Constants.nTotNoOfCoins += 400000;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
            }
        }
        else if (productID == pPurchaseItemsData_Store[4].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[4].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(2, CALVILIO_Constants.nTotNoOfCoins, CALVILIO_Constants.nTotNoOfCoins + 1000000);
            }
            else
            {
                CALVILIO_Constants.nTotNoOfCoins += 1000000;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
            }
        }
        else if (productID == pPurchaseItemsData_Store[5].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[5].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(1, CALVILIO_Constants.nTotKeysCount, CALVILIO_Constants.nTotKeysCount + 30);
            }
            else
            {
                CALVILIO_Constants.nTotKeysCount += 30;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
            }
        }
        else if (productID == pPurchaseItemsData_Store[6].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[6].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(1, CALVILIO_Constants.nTotKeysCount, CALVILIO_Constants.nTotKeysCount + 120);
            }
            else
            {
                CALVILIO_Constants.nTotKeysCount += 120;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
            }
        }
        else if (productID == pPurchaseItemsData_Store[7].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[7].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(1, CALVILIO_Constants.nTotKeysCount, CALVILIO_Constants.nTotKeysCount + 300);
            }
            else
            {
                CALVILIO_Constants.nTotKeysCount += 300;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
            }
        }
        else if (productID == pPurchaseItemsData_Store[8].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[8].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(1, CALVILIO_Constants.nTotKeysCount, CALVILIO_Constants.nTotKeysCount + 750);
            }
            else
            {
                CALVILIO_Constants.nTotKeysCount += 750;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
            }
        }
        else if (productID == pPurchaseItemsData_Store[9].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[9].ProductID_GooglePlayStore)
        {
            // Lives go through pCalviLio_LifeCalc rather than a preference key set here.
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(0, pCalviLio_LifeCalc.getCurrentLifeCount(), pCalviLio_LifeCalc.getCurrentLifeCount() + 5);
            }
            else
            {
                pCalviLio_LifeCalc.forceAddLifeCount(5);
            }
        }
        else if (productID == pPurchaseItemsData_Store[10].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[10].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(0, pCalviLio_LifeCalc.getCurrentLifeCount(), pCalviLio_LifeCalc.getCurrentLifeCount() + 25);
            }
            else
            {
                pCalviLio_LifeCalc.forceAddLifeCount(25);
            }
        }
        else if (productID == pPurchaseItemsData_Store[11].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[11].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(0, pCalviLio_LifeCalc.getCurrentLifeCount(), pCalviLio_LifeCalc.getCurrentLifeCount() + 100);
            }
            else
            {
                pCalviLio_LifeCalc.forceAddLifeCount(100);
            }
        }
        else if (productID == pPurchaseItemsData_Store[12].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[12].ProductID_GooglePlayStore)
        {
            // Spins go through add_LuckyWheel_SpinCount in every screen mode, with no animation
            // branch.
            add_LuckyWheel_SpinCount(5);
        }
        else if (productID == pPurchaseItemsData_Store[13].ProductID_IOSAppStore || productID == pPurchaseItemsData_Store[13].ProductID_GooglePlayStore)
        {
            add_LuckyWheel_SpinCount(25);
        }
        else if (productID == pPurchaseItemsData_Deals[0].ProductID_IOSAppStore || productID == pPurchaseItemsData_Deals[0].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                // Bundles call the animation once per currency, each call with that currency's own
                // old and new totals.
                CALVILIO_GameView.purchase_Items_Adding_Anim(2, CALVILIO_Constants.nTotNoOfCoins, CALVILIO_Constants.nTotNoOfCoins + 25000);
                CALVILIO_GameView.purchase_Items_Adding_Anim(1, CALVILIO_Constants.nTotKeysCount, CALVILIO_Constants.nTotKeysCount + 25);
            }
            else
            {
                CALVILIO_Constants.nTotNoOfCoins += 25000;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
                CALVILIO_Constants.nTotKeysCount += 25;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
            }
        }
        else if (productID == pPurchaseItemsData_Deals[1].ProductID_IOSAppStore || productID == pPurchaseItemsData_Deals[1].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(2, CALVILIO_Constants.nTotNoOfCoins, CALVILIO_Constants.nTotNoOfCoins + 50000);
                CALVILIO_GameView.purchase_Items_Adding_Anim(0, pCalviLio_LifeCalc.getCurrentLifeCount(), pCalviLio_LifeCalc.getCurrentLifeCount() + 30);
            }
            else
            {
                CALVILIO_Constants.nTotNoOfCoins += 50000;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
                pCalviLio_LifeCalc.forceAddLifeCount(30);
            }
        }
        else if (productID == pPurchaseItemsData_Deals[2].ProductID_IOSAppStore || productID == pPurchaseItemsData_Deals[2].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(1, CALVILIO_Constants.nTotKeysCount, CALVILIO_Constants.nTotKeysCount + 100);
                CALVILIO_GameView.purchase_Items_Adding_Anim(0, pCalviLio_LifeCalc.getCurrentLifeCount(), pCalviLio_LifeCalc.getCurrentLifeCount() + 50);
            }
            else
            {
                CALVILIO_Constants.nTotKeysCount += 100;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
                pCalviLio_LifeCalc.forceAddLifeCount(50);
            }
        }
        else if (productID == pPurchaseItemsData_Deals[3].ProductID_IOSAppStore || productID == pPurchaseItemsData_Deals[3].ProductID_GooglePlayStore)
        {
            if (CALVILIO_GameView.nScreenMode == 6)
            {
                CALVILIO_GameView.purchase_Items_Adding_Anim(2, CALVILIO_Constants.nTotNoOfCoins, CALVILIO_Constants.nTotNoOfCoins + 150000);
                CALVILIO_GameView.purchase_Items_Adding_Anim(1, CALVILIO_Constants.nTotKeysCount, CALVILIO_Constants.nTotKeysCount + 150);
                CALVILIO_GameView.purchase_Items_Adding_Anim(0, pCalviLio_LifeCalc.getCurrentLifeCount(), pCalviLio_LifeCalc.getCurrentLifeCount() + 150);
            }
            else
            {
                CALVILIO_Constants.nTotNoOfCoins += 150000;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
                CALVILIO_Constants.nTotKeysCount += 150;
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
                pCalviLio_LifeCalc.forceAddLifeCount(150);
            }
        }
        else if (productID == pPurchaseItemsData_Deals[4].ProductID_IOSAppStore || productID == pPurchaseItemsData_Deals[4].ProductID_GooglePlayStore)
        {
            // Deals 4 and 5 are one-time combos tracked by a preference flag, where 1 means not
            // yet granted. The stored flag is read into the field only if the key exists.
            // Otherwise the key is created as 1 and the field keeps its current value. After the
            // grant the flag is saved as 0, so buying the same deal again grants nothing here.
            if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Combo1))
                nDealComboOffer_1 = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Combo1, 1);
            else
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Combo1, 1);

            if (nDealComboOffer_1 == 1)
            {
                if (CALVILIO_GameView.nScreenMode == 6)
                {
                    CALVILIO_GameView.purchase_Items_Adding_Anim(2, CALVILIO_Constants.nTotNoOfCoins, CALVILIO_Constants.nTotNoOfCoins + 75000);
                    CALVILIO_GameView.purchase_Items_Adding_Anim(1, CALVILIO_Constants.nTotKeysCount, CALVILIO_Constants.nTotKeysCount + 50);
                }
                else
                {
                    CALVILIO_Constants.nTotNoOfCoins += 75000;
                    CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
                    CALVILIO_Constants.nTotKeysCount += 50;
                    CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
                }
                // Upgrade slot 4 is raised to level 2 only if it is lower, so a higher level is
                // kept. Every boost item's nCurUpgradeState is then refreshed from
                // nUpgrade_CurState by index, which needs that array to be at least as long as
                // pPurchaseItemsData_Boost. update_UpgradeInfo is called afterwards.
                if (CALVILIO_Constants.nUpgrade_CurState[4] < 2)
                {
                    CALVILIO_Constants.nUpgrade_CurState[4] = 2;
                    CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[4], CALVILIO_Constants.nUpgrade_CurState[4]);
                    for (int l = 0; l < pPurchaseItemsData_Boost.Count; l++)
                    {
                        pPurchaseItemsData_Boost.ElementAt(l).nCurUpgradeState = CALVILIO_Constants.nUpgrade_CurState[l];
                    }
                    update_UpgradeInfo();
                }
                nDealComboOffer_1 = 0;

                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Combo1, nDealComboOffer_1);
            }
        }
        else if (productID == pPurchaseItemsData_Deals[5].ProductID_IOSAppStore || productID == pPurchaseItemsData_Deals[5].ProductID_GooglePlayStore)
        {
            // Follows the same one-time flow as deal 4, but uses playerPref_Combo2, grants lives
            // and keys, and raises upgrade slot 2.
            if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Combo2))
                nDealComboOffer_2 = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Combo2, 1);
            else
                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Combo2, 1);

            if (nDealComboOffer_2 == 1)
            {
                if (CALVILIO_GameView.nScreenMode == 6)
                {
                    CALVILIO_GameView.purchase_Items_Adding_Anim(0, pCalviLio_LifeCalc.getCurrentLifeCount(), pCalviLio_LifeCalc.getCurrentLifeCount() + 75);
                    CALVILIO_GameView.purchase_Items_Adding_Anim(1, CALVILIO_Constants.nTotKeysCount, CALVILIO_Constants.nTotKeysCount + 75);
                }
                else
                {
                    pCalviLio_LifeCalc.forceAddLifeCount(75);
                    CALVILIO_Constants.nTotKeysCount += 75;
                    CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
                }
                if (CALVILIO_Constants.nUpgrade_CurState[2] < 2)
                {
                    CALVILIO_Constants.nUpgrade_CurState[2] = 2;
                    CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[2], CALVILIO_Constants.nUpgrade_CurState[2]);
                    for (int l = 0; l < pPurchaseItemsData_Boost.Count; l++)
                    {
                        pPurchaseItemsData_Boost.ElementAt(l).nCurUpgradeState = CALVILIO_Constants.nUpgrade_CurState[l];
                    }
                    update_UpgradeInfo();
                }
                nDealComboOffer_2 = 0;

                CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Combo2, nDealComboOffer_2);
            }
        }
        // The preference changes made by whichever branch ran are persisted together here.
        CALVILIO_Preference.getInstance()._SaveAll();

        post_Analytics_Purchase(getCurPurchaseScreenName(), productID, 1);

        // Every successful purchase, whatever the product, sets bRemoveAds and stores
        // playerPref_RemoveAds as 1.
        bRemoveAds = true;
        CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_RemoveAds, 1);
    }

    /// <summary>
    /// Hides the spinner and posts analytics with status 2; purchaseFailureReason is not passed on.
    /// </summary>
    public void PurchaseFailed(string productID, string purchaseFailureReason)
    {
        setActivitySpinner(false);
        post_Analytics_Purchase(getCurPurchaseScreenName(), productID, 2);
    }

    /// <summary>
    /// GetComponentInChildren checks go itself first, so the loop runs over go's own Transform.
    /// Enumerating a Transform yields its direct children, and each one gets the layer index that
    /// NameToLayer returns for layername.
    /// </summary>
    public void setLayerToAllChildrens(GameObject go, string layername)
    {
        foreach (Transform trans in go.GetComponentInChildren<Transform>(true))
        {
            trans.gameObject.layer = LayerMask.NameToLayer(layername);
        }
    }
}
