/*
 * Handles the hero's trigger contacts. Each collider is sorted by tag or name into coins, medkits
 * and other special powers, thrown objects, obstacles, mission gates, letters, collection items or
 * glow objects, and counters, timers, speed, energy and multiplayer score are updated to match.
 * Most pickups also queue a CALVILIO_BezierAnimation in pBezierAnimation, starting from the item's
 * screen point with y flipped to a top-left origin, and copy the list size into
 * nBezierAnimUIelementCount. lastCollidedCoinPosition is shared by the coin, collection, letter
 * and special-power branches, so a second contact at the same position is dropped whatever its
 * tag. When bGameOver is set without bMissionCompleted, only coins and the two medkit boxes are
 * handled before the method returns.
 */
using UnityEngine;
using System.Linq;
using TMPro;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    /// <summary>
    /// Runs once for each collider the hero enters. The blocks below are tested in order and do not
    /// exclude each other, so one call can run several of them until a return stops it. The names
    /// of special powers, collection items and most dynamic obstacles must parse as integers, and
    /// letter names as a single char, or int.Parse and char.Parse throw.
    /// </summary>
    public void _OnTriggerEnter(Collider col)
    {

        // Coins run before the game-over check further down, so they are still collected after a
        // failed run.
        if (col.gameObject.CompareTag(CALVILIO_Constants.Tag_Coin))
        {
            // Drops a repeat contact with a coin at the last collected position; Unity's Vector3
            // == treats positions within a tiny tolerance as equal. The same field guards the
            // other pickup branches, so they share one memory of the last position.
            if (lastCollidedCoinPosition == col.gameObject.transform.position)
                return;
            else
                lastCollidedCoinPosition = col.gameObject.transform.position;

            // The coin is deactivated rather than destroyed, and this happens before any mode
            // check, so it disappears in every mode.
            col.gameObject.SetActive(false);

            bEnergyItemsAnimation = false;

            // Coin-collection missions count coins toward the mission target; every other mode
            // adds to the global coin total in the else branch.
            if (nGameMode == 1 && pMissionData.nMissionType == (int)CALVILIO_MissionType.CollectionObj && pMissionData.nCollectionInnerItemType == (int)CALVILIO_CollectionInnerType.Coin)
            {
                // After game over the coin is still hidden and its placement record still removed,
                // but the mission count, animation and multiplayer score are skipped.
                if (!bGameOver)
                {
                    // With a multiplier the count rises by 2 or 3 in total per coin, e.g. 5
                    // becomes 8 while bCoin_3x is set. bCoin_2x is checked first, so only one
                    // multiplier applies.
                    nCollectedItemCount++;

			        if (bCoin_2x)
			            nCollectedItemCount += 1;
			        else if(bCoin_3x)
			            nCollectedItemCount += 2;

                    // WorldToScreenPoint returns a bottom-left origin; subtracting y from
                    // fDeviceHeight flips it to the top-left origin the animation points use.
                    // Example: device height 1080 and screen y 300 give 780.
                    Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
                    Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);  

                    // This start point is replaced further down by the single target image's
                    // position before the animation is built.
                    Vector3 _CoinStartPos = new Vector3(CALVILIO_GameView.rect_MultipleCollectionItemImg[0].x + CALVILIO_GameView.rect_MultipleCollectionItemImg[0].width / 2, CALVILIO_GameView.rect_MultipleCollectionItemImg[0].y + CALVILIO_GameView.rect_MultipleCollectionItemImg[0].height / 2, 0.0f);
                    // The end point is a fixed spot scaled from a 300 by 240 reference position,
                    // with z set to -10 like every end point in this method.
                    Vector3 _CoinEndPos = new Vector3(CALVILIO_UIcommonFunc.ScaleX(300.0f), CALVILIO_UIcommonFunc.ScaleY(240.0f), -10.0f);

                    // These 25 and 35 values are the same constants passed to most animations in
                    // this method.
                    float _fIncX = 25.0f;
                    float _fDecX = 35.0f;
                    float _fIncY = 25.0f;

                    float _fIncX_Mid = 25.0f;
                    float _fDecX_Mid = 35.0f;
                    float _fIncY_Mid = 25.0f;

                    // The start point becomes Single_TargetImg's position. Its y is flipped
                    // against ScaleY(480), the scaled 480-unit reference height, to match the
                    // top-left origin of the item point.
                    _CoinStartPos = CALVILIO_GameView.Single_TargetImg.transform.position;
                    _CoinStartPos.y = CALVILIO_UIcommonFunc.ScaleY(480) - _CoinStartPos.y;
                    // The arguments are the item screen point, end point and target-image point,
                    // then 0 and 0.5, the six radii and the sprite from CanvasCollectionImg at the
                    // mission's inner item type. Medkits and most other pickups pass 0.75 in the
                    // 0.5 slot.
                    pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _CoinEndPos, _CoinStartPos, 0.0f, 0.5f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, CanvasCollectionImg[pMissionData.nCollectionInnerItemType], false));
                    // nBezierAnimUIelementCount is reassigned after every Add in this method, so
                    // it tracks pBezierAnimation.Count.
                    nBezierAnimUIelementCount = pBezierAnimation.Count;

                    // In multiplayer each coin adds exactly 1 to MP_PlayerScore, without the 2x or
                    // 3x bonus, and the new total is sent through UpdateLocalPlayerScore.
                    if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                    {
                        // Find looks up the children One_Obj and then 1Obj1_Image by name. If
                        // either is renamed in the canvas, Find returns null and this line throws.
                        pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj").transform.Find("1Obj1_Image").GetComponent<Animation>().Play();

                        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.MP_PlayerScore += 1;
                        CALVILIO_MP_NetworkManager.UpdateLocalPlayerScore(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.MP_PlayerScore);
                    }
                }

                // Removes the coin's placement record by matching x and z only, so a height
                // difference does not stop the match. The loop walks backward and stops at the
                // first hit.
                for (int i = PlayerObj.pObj.missionObj_PlacedDetails.Count - 1; i >= 0; i--)
                {
                    if (PlayerObj.pObj.missionObj_PlacedDetails[i].ObjPos.x == col.gameObject.transform.position.x && PlayerObj.pObj.missionObj_PlacedDetails[i].ObjPos.z == col.gameObject.transform.position.z)
                    {
                        PlayerObj.pObj.missionObj_PlacedDetails.RemoveAt(i);
                        break;
                    }
                }
            }
            else
            {
                // Outside coin missions the total grows by 1, 2 or 3. nScore_Coin_Chase is set,
                // not added to, as 250, 500 or 750 times (nAIPlayerIndex + 1) squared. Example:
                // nAIPlayerIndex 1 gives 4, so a 2x coin sets 2000.
                if (bCoin_2x)
                {
                    CALVILIO_Constants.nNoOfCollectedCoins += 2;
                    nScore_Coin_Chase = 500 * (int)Mathf.Pow(nAIPlayerIndex + 1, 2);
                }
                else if (bCoin_3x)
                {
                    CALVILIO_Constants.nNoOfCollectedCoins += 3;
                    nScore_Coin_Chase = 750 * (int)Mathf.Pow(nAIPlayerIndex + 1, 2);;
                }
                else
                {
                    CALVILIO_Constants.nNoOfCollectedCoins++;
                    nScore_Coin_Chase = 250 * (int)Mathf.Pow(nAIPlayerIndex + 1, 2);;
                }
            }

            // In multiplayer, coins that do not count toward a coin-collection mission animate
            // toward the canvas coin image instead of the target image.
            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
            {
				if(nGameMode != 1 || pMissionData.nMissionType != (int)CALVILIO_MissionType.CollectionObj || pMissionData.nCollectionInnerItemType != (int)CALVILIO_CollectionInnerType.Coin)
				{
					// Game mode 0 skips the flying coin but still plays the canvas coin animation
					// below.
					if(nGameMode != 0)
					{
						Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
						Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);

						Vector3 _CoinStartPos = new Vector3(pMP_GameCanvasData.obj_GameCanvas_Image_Coin.transform.position.x + CALVILIO_UIcommonFunc.ScaleX(20), pMP_GameCanvasData.obj_GameCanvas_Image_Coin.transform.position.y, 0.0f);
						Vector3 _CoinEndPos = new Vector3(CALVILIO_UIcommonFunc.ScaleX(300.0f), CALVILIO_UIcommonFunc.ScaleY(240.0f), -10.0f);

						// The radii come from the first collection image rect: half its width,
						// then 1.7 times that. Example: width 40 gives _fIncX 20 and _fThreeRds
						// 34.
						float _fIncX = CALVILIO_GameView.rect_MultipleCollectionItemImg[0].width * 0.5f;
						float _fThreeRds = _fIncX + (_fIncX * 0.7f);
						float _fTwoRds = _fIncX - (_fIncX * 0.25f);

						float _fIncY = CALVILIO_GameView.rect_MultipleCollectionItemImg[0].height * 0.5f;
						float _fThreeRds_ = _fIncY + (_fIncY * 0.7f);
						float _fTwoRds_ = _fIncY - (_fIncY * 0.25f);

						// This recomputation, which offsets x by a ScaleY-scaled 20, is the start
						// point the animation receives.
						_CoinStartPos = new Vector3(pMP_GameCanvasData.obj_GameCanvas_Image_Coin.transform.position.x + CALVILIO_UIcommonFunc.ScaleY(20), pMP_GameCanvasData.obj_GameCanvas_Image_Coin.transform.position.y, 0.0f);
						// _fTwoRds and _fTwoRds_ are replaced by scaled quarters of the half
						// sizes, e.g. _fIncX 20 gives ScaleX(5).
						_fTwoRds = CALVILIO_UIcommonFunc.ScaleX(_fIncX * 0.25f);
						_fTwoRds_ = CALVILIO_UIcommonFunc.ScaleY(_fIncY * 0.25f);

						_CoinStartPos.y = CALVILIO_UIcommonFunc.ScaleY(480) - _CoinStartPos.y;

						Sprite _effectImg;

						// The flying sprite matches the multiplier active at pickup time, with the
						// plain coin as the default.
						if (bCoin_2x)
						{
							_effectImg = Coin_2X_Img;
						}
						else if (bCoin_3x)
						{
							_effectImg = Coin_3X_Img;
						}
						else
						{
							_effectImg = Coin_Img;
						}
						// The arguments follow the same order as the other animations: item point,
						// end, start, 0, 0.5, then the radii and the sprite.
						pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _CoinEndPos, _CoinStartPos, 0.0f, 0.5f, _fIncX, _fIncY, _fThreeRds, _fThreeRds_, _fTwoRds, _fTwoRds_, _effectImg, false));
						nBezierAnimUIelementCount = pBezierAnimation.Count;
					}
				}

				// The canvas coin pulses in any multiplayer game mode, including 0, except
				// coin-collection missions, which animate the target image instead.
				if(nGameMode != 1 || pMissionData.nMissionType != (int)CALVILIO_MissionType.CollectionObj || pMissionData.nCollectionInnerItemType != (int)CALVILIO_CollectionInnerType.Coin)
				{
					pMP_GameCanvasData.obj_GameCanvas_Image_Coin.GetComponent<Animation>().Play();
				}
            }

			// The coin sound uses the clip at nCoinSoundIdx as it stands before this pickup moves
			// the index.
			playSound(nCoinSoundIdx, 1.0f, true);

			// The clip advances whenever the total after this pickup is a multiple of 3. Example:
			// going from 2 to 3 advances it and going to 4 does not. A 2x coin from 4 to 6
			// advances it, but one from 5 to 7 passes over 6 without advancing.
			if(CALVILIO_Constants.nNoOfCollectedCoins % 3 == 0)
			{
				nCoinSoundIdx++;

				// The index resets to 0 when it reaches Length - 1, so it cycles from 0 to Length
				// - 2. With 5 clips it runs 0, 1, 2, 3, 0.
				if(nCoinSoundIdx >= _AudioClips_Coin.Length - 1)
					nCoinSoundIdx = 0;
			}
        }

        // After a failed run only the medkit boxes still take effect. The return at the end of
        // this block stops every later branch, including obstacles, letters and other powers.
        if (bGameOver && !bMissionCompleted)
        {
            // Medkits are ignored once the hero animation state has reached GameOver.
            if (col.gameObject.CompareTag(CALVILIO_Constants.Tag_SplPowers) && CALVILIO_AnimStatesCntrler.nHeroAnimState != (int)calviLio_E_HeroAnimState.GameOver)
            {
					if (lastCollidedCoinPosition == col.gameObject.transform.position)
						return;
					else 
						lastCollidedCoinPosition = col.gameObject.transform.position;

					// The object's name holds its power id as an integer string.
					int _nCollectibleObjVal = int.Parse(col.gameObject.name);

					// Only the two medkit ids are handled here. Other power ids do nothing and,
					// because of the check below, stay active in the scene.
					switch (_nCollectibleObjVal)
					{
					case (int)CALVILIO_SpecialPowers.E_902_30ml_BOX:
					{
						// The 30 ml box flies from the item's point toward the health bar and
						// schedules an energy gain of Multiplier_MedKit.
						playSound((int)audios.Pickup_ID, 0.8f, false);

                        Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
                        Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);

                        // The start point is the horizontal centre of the health bar at its top y.
                        // The end point keeps that x and sits ScaleY(40) above the item's flipped
                        // y.
                        Vector3 _MedKitStartPos = new Vector3(CALVILIO_GameView.rect_HeroHealthBar.x + (CALVILIO_GameView.rect_HeroHealthBar.width / 2), CALVILIO_GameView.rect_HeroHealthBar.y, 0.0f);
                        Vector3 _MedKitEndPos = new Vector3(_MedKitStartPos.x, _NewItemManagedPos.y - CALVILIO_UIcommonFunc.ScaleY(40.0f), -10.0f);

                        float _fIncX = 25.0f;
                        float _fDecX = 35.0f;
                        float _fIncY = 25.0f;

                        float _fIncX_Mid = 25.0f;
                        float _fDecX_Mid = 35.0f;
                        float _fIncY_Mid = 25.0f;

                        pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _MedKitEndPos, _MedKitStartPos, 0.0f, 0.75f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, MedBox_Img, false));
                        nBezierAnimUIelementCount = pBezierAnimation.Count;

						// The energy change is written as Prev and Next, with its timer reset and
						// the bezier flag set, instead of being applied to nEnergyMeter directly.
						// Next adds the multiplier to the current value, and nothing here clamps
						// it.
						PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeter;
						PlayerObj.nEnergyMeterNext = PlayerObj.nEnergyMeter + CALVILIO_Constants.Multiplier_MedKit;
						PlayerObj.fTimeForEnergyMeterChanges = 0.0f;
						PlayerObj.bEnergyMeterChangesinBezier = true;

						// bLowEnergy_Hero and its start time are set on every energy change in
						// this method, gains as well as losses.
						CALVILIO_GameView.bLowEnergy_Hero = true;
						CALVILIO_GameView.fLowEnergy_Hero_StrtTime = Time.time;

						// _AudioSource3 is stopped only when it is playing and the new energy
						// target is above 0.05.
						if (_AudioSource3.isPlaying && PlayerObj.nEnergyMeterNext > 0.05f)
							_AudioSource3.Stop();
					}
						break;
					// The 500 ml box matches the 30 ml box except for MedkitPlus_Img and
					// Multiplier_MedPlus.
					case (int)CALVILIO_SpecialPowers.E_901_500ml_BOX:
					{
						playSound((int)audios.Pickup_ID, 0.8f, false);

                        Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
                        Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);

                        Vector3 _MedKitStartPos = new Vector3(CALVILIO_GameView.rect_HeroHealthBar.x + (CALVILIO_GameView.rect_HeroHealthBar.width / 2), CALVILIO_GameView.rect_HeroHealthBar.y, 0.0f);
                        Vector3 _MedKitEndPos = new Vector3(_MedKitStartPos.x, _NewItemManagedPos.y - CALVILIO_UIcommonFunc.ScaleY(40.0f), -10.0f);

                        float _fIncX = 25.0f;
                        float _fDecX = 35.0f;
                        float _fIncY = 25.0f;

                        float _fIncX_Mid = 25.0f;
                        float _fDecX_Mid = 35.0f;
                        float _fIncY_Mid = 25.0f;

                        pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _MedKitEndPos, _MedKitStartPos, 0.0f, 0.75f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, MedkitPlus_Img, false));
                        nBezierAnimUIelementCount = pBezierAnimation.Count;

						PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeter;
						PlayerObj.nEnergyMeterNext = PlayerObj.nEnergyMeter + CALVILIO_Constants.Multiplier_MedPlus;
						PlayerObj.fTimeForEnergyMeterChanges = 0.0f;
						PlayerObj.bEnergyMeterChangesinBezier = true;

						CALVILIO_GameView.bLowEnergy_Hero = true;
						CALVILIO_GameView.fLowEnergy_Hero_StrtTime = Time.time;

						if (_AudioSource3.isPlaying && PlayerObj.nEnergyMeterNext > 0.05f)
							_AudioSource3.Stop();
					}
						break;
					}

					// The name is parsed again here. Removal and deactivation happen only for the
					// two medkit ids.
					if (int.Parse(col.gameObject.name) == (int)CALVILIO_SpecialPowers.E_902_30ml_BOX || int.Parse(col.gameObject.name) == (int)CALVILIO_SpecialPowers.E_901_500ml_BOX)
					{
						for (int i = PlayerObj.pObj.splPowersObj_PlacedDetails.Count - 1; i >= 0; i--)
						{
							// Both positions have y zeroed, so only x and z must match.
							Vector3 _ObjPos1 = new Vector3(PlayerObj.pObj.splPowersObj_PlacedDetails.ElementAt(i).ObjPos.x, 0.0f, PlayerObj.pObj.splPowersObj_PlacedDetails.ElementAt(i).ObjPos.z);
							Vector3 _ObjPos2 = new Vector3(col.gameObject.transform.position.x, 0.0f, col.gameObject.transform.position.z);

							if (_ObjPos1 == _ObjPos2)
							{
								PlayerObj.pObj.splPowersObj_PlacedDetails.RemoveAt(i);
								break;
							}
						}

						// Medkits are deactivated, not destroyed.
						col.gameObject.SetActive(false);
					}
            }

            // This return always runs in the game-over case, whether or not a medkit was hit.
            return;
        }

		// Thrown objects are matched by name, made of the surprise AI player constant followed by
		// the throw-object tag constant, not by tag.
		if (col.gameObject.name == (CALVILIO_Constants.SurpriseAIplayer + CALVILIO_Constants.Tag_ThrowObj))
		{
			
		    // This guard uses lastCollidedEnergyItemPos rather than the shared pickup position.
		    if (lastCollidedEnergyItemPos == col.gameObject.transform.position)
		        return;

			// Damage applies only when at least useKeyTotLifeTime seconds have passed since
			// useKeyLifeStartTime and the hero is not invisible. Unlike obstacles, AI and test
			// modes are not checked here.
			if(Time.time - CALVILIO_Constants.useKeyLifeStartTime >= CALVILIO_Constants.useKeyTotLifeTime && bInvisibleMode == false)
			{
			    PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeter;
			    // Energy drops by a RandomValueGen value between EnergyDecMinVal and
			    // EnergyDecMaxVal, again through Prev and Next rather than directly.
			    PlayerObj.nEnergyMeterNext = PlayerObj.nEnergyMeter - CALVILIO_GameView.RandomValueGen(PlayerObj.EnergyDecMinVal, PlayerObj.EnergyDecMaxVal);
			    PlayerObj.fTimeForEnergyMeterChanges = 0.0f;
			    PlayerObj.bEnergyMeterChangesinBezier = true;

			    CALVILIO_GameView.bLowEnergy_Hero = true;
			    CALVILIO_GameView.fLowEnergy_Hero_StrtTime = Time.time;

			    // The object shrinks to almost nothing so it is not visible for the rest of the
			    // frame before it is destroyed.
			    col.gameObject.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

			    // The crack effect spawns 0.2 above the object and takes the thrown object's
			    // rotation.
			    GameObject go_BottleCrackAnim = Instantiate(CALVILIO_ObjPlacing.Throw_BottleCrackAnim, new Vector3(col.gameObject.transform.position.x, col.gameObject.transform.position.y + 0.2f,
			    col.gameObject.transform.position.z), col.gameObject.transform.rotation);

			    // Adding a Rigidbody puts the crack effect under physics, so it falls under
			    // Unity's default gravity.
			    go_BottleCrackAnim.AddComponent<Rigidbody>();

			    // The effect is removed after 4 seconds.
			    Destroy(go_BottleCrackAnim, 4.0f);
			    playSound((int)audios.BottleCrack_ID, 1.0f, false);
			}

		    // The thrown object is destroyed whether or not the hit did damage. Unity's Destroy
		    // takes effect after the current update, so later checks in this call can still read
		    // it.
		    Destroy(col.gameObject);
		}

		// Dynamic obstacles and the surprise AI player both trigger a game-over animation here.
		if(col.gameObject.CompareTag(CALVILIO_Constants.Tag_DynamicObj) || col.gameObject.CompareTag(CALVILIO_Constants.SurpriseAIplayer))
		{
			
            // bGameOver can only be set here if the mission was completed, because the earlier
            // block returns otherwise. In that case the surprise AI player is ignored, but dynamic
            // obstacles still go through.
            if (bGameOver && col.gameObject.tag == CALVILIO_Constants.SurpriseAIplayer)
                return;


			// Obstacle hits use the same timer and invisibility checks as thrown objects, and also
			// require AI mode and the automatic test mode to be off.
			if(Time.time - CALVILIO_Constants.useKeyLifeStartTime >= CALVILIO_Constants.useKeyTotLifeTime && bInvisibleMode == false && bAIMode == false && bAutoMaticModefrTesting == false)
			{

                // The value stays -1 when no rule below matches, and -1 is still passed to
                // GameOver_AnimationSelection.
                int _nAnimSelection = -1;

                if (col.gameObject.CompareTag(CALVILIO_Constants.SurpriseAIplayer))
                {
                    // playerAction is read from the static CALVILIO_SurpriseAIplayer. Values other
                    // than 0 or 1 leave -1.
                    if (CALVILIO_SurpriseAIplayer.playerAction == 0)
                        _nAnimSelection = (int)calviLio_E_ThreatAnimSelction.AnimSelection_Head;
                    else if (CALVILIO_SurpriseAIplayer.playerAction == 1)
                        _nAnimSelection = (int)calviLio_E_ThreatAnimSelction.AnimSelection_Chest;
                }
                else if (col.gameObject.name == "Brick29" || col.gameObject.name == "BrokenWall29")
                {
                    _nAnimSelection = (int)calviLio_E_ThreatAnimSelction.AnimSelection_Chest;
                }
                else
                {
                    // Numeric ids 200 to 206, 400 to 403 and 605 to 608 select the map animation.
                    // Other ids, such as 100 to 103, keep -1.
                    int _nWhich = int.Parse(col.gameObject.name);

                    if (_nWhich >= 200 && _nWhich <= 206)
                        _nAnimSelection = (int)calviLio_E_ThreatAnimSelction.AnimSelection_Map;
                    else if (_nWhich >= 400 && _nWhich <= 403)
                        _nAnimSelection = (int)calviLio_E_ThreatAnimSelction.AnimSelection_Map;
                    else if (_nWhich >= 605 && _nWhich <= 608)
                        _nAnimSelection = (int)calviLio_E_ThreatAnimSelction.AnimSelection_Map;
                }

				GameOver_AnimationSelection(_nAnimSelection);
				// nArrowAnimType is cleared after every game-over animation chosen here.
				CALVILIO_GameView.nArrowAnimType = -1;
				
				// Hit sounds play only when nSound is 0; the animation above runs either way.
				if(nSound == 0)
				{
                    if (col.gameObject.CompareTag(CALVILIO_Constants.SurpriseAIplayer))
                    {
                        playSound((int)audios.Enemy3_ID, 1.0f, false);
                    }
                    else if (col.gameObject.name == "Brick29" || col.gameObject.name == "BrokenWall29")
                    {
                        playSound((int)audios.Bat_Hit_ID, 1, false);
                    }
					else
					{
						// Example: id 401 plays Level_Failed and then Bat_Hit, and id 100 plays
						// GlassBurst and then Bat_Hit. An id with no case plays only Bat_Hit.
						switch(int.Parse(col.gameObject.name))
						{
						case 102:
						case 103:
						case 200:
						case 201:
						case 204:
						case 205:
						case 206:
						case 607:
						case 608:
						{
							playSound((int)audios.Enemy_ID, 1.0f, false);
						}
							break;
						case 202:
						case 203:
						case 605:
						case 606:
						{
							playSound((int)audios.Decoy_ID, 1.0f, false);
						}
							break;
						case 100:
						case 101:
						{
							playSound((int)audios.GlassBurst_ID, 1.0f, false);
						}
							break;
						case 400:
						case 401:
						case 402:
						case 403:
						{
							playSound((int)audios.Level_Failed_ID, 1.0f, false);
						}
							break;
						}

						// Bat_Hit plays for every numeric obstacle, after any id-specific sound.
						playSound((int)audios.Bat_Hit_ID, 1, false);
					}
				}
			}
		}
			
		// The mission-failed gate has no protection check, so invisibility and the use-key timer
		// do not stop it.
		if (col.gameObject.CompareTag(CALVILIO_Constants.Tag_MissionFailedGate))
		{
			playSound((int)audios.Level_Failed_ID, 0.6f, false);
			playSound((int)audios.Bat_Hit_ID, 1, false);

			GameOver_AnimationSelection((int)calviLio_E_ThreatAnimSelction.AnimSelection_Map);
		}

		// Only the first contact with the item counts, because bHasPicked_BBitem stays set
		// afterwards.
		if (col.gameObject.CompareTag(CALVILIO_Constants.Tag_BB_Item) && !bHasPicked_BBitem)
		{
			bHasPicked_BBitem = true;

			// The glow object is destroyed only if it still exists.
			if(BB_CollectionItemGlow != null)
				Destroy(BB_CollectionItemGlow);

			// Raises the bring-back alert: alpha flag cleared, both start times set to now, and
			// the texts set to ComeBack and MapToCompanion.
			CALVILIO_GameView.bBringBackAlert = true;
			CALVILIO_GameView.bBringBackAlert_Alpha = false;
			CALVILIO_GameView.fBringBack_Alert_StrtTime = Time.time;
			CALVILIO_GameView.sBringBackAlertText = CALVILIO_Constants.ComeBack;
            CALVILIO_GameView.sBringBackDemoText = CALVILIO_Constants.MapToCompanion;
			CALVILIO_GameView.fBringBack_Alert_Alpha_StartTime = Time.time;
		}

		// Collection objects count toward single-type or multi-type collection missions and always
		// lose their placement record.
		if (col.gameObject.CompareTag(CALVILIO_Constants.Tag_CollectionObj))
		{
            if (lastCollidedCoinPosition == col.gameObject.transform.position)
                return;
            else
                lastCollidedCoinPosition = col.gameObject.transform.position;

			// Destroy is deferred until after the current update, so the position reads below
			// still see the object.
			Destroy(col.gameObject);
			
			// A single-type collection mission counts each item as exactly 1, whatever coin
			// multiplier is active.
			if (nGameMode == 1 && pMissionData.nMissionType == (int)CALVILIO_MissionType.CollectionObj)
			{
				nCollectedItemCount++;

                Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
                Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);

                Vector3 _CoinStartPos = new Vector3(CALVILIO_GameView.rect_MultipleCollectionItemImg[0].x, CALVILIO_GameView.rect_MultipleCollectionItemImg[0].y, 0.0f);
                // The end x comes from the first rect's x, read before _CoinStartPos is replaced
                // below. The end y sits ScaleY(40) above the item's point.
                Vector3 _CoinEndPos = new Vector3(_CoinStartPos.x, _NewItemManagedPos.y - CALVILIO_UIcommonFunc.ScaleY(40.0f), -10.0f);

                float _fIncX = 25.0f;
                float _fDecX = 35.0f;
                float _fIncY = 25.0f;

                float _fIncX_Mid = 25.0f;
                float _fDecX_Mid = 35.0f;
                float _fIncY_Mid = 25.0f;

                // The start point becomes Single_TargetImg, shifted left by ScaleX(20), with y
                // flipped against ScaleY(480).
                _CoinStartPos = CALVILIO_GameView.Single_TargetImg.transform.position;
                _CoinStartPos.x -= CALVILIO_UIcommonFunc.ScaleX(20);
                _CoinStartPos.y = CALVILIO_UIcommonFunc.ScaleY(480) - _CoinStartPos.y;
                pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _CoinEndPos, _CoinStartPos, 0.0f, 0.75f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, CanvasCollectionImg[pMissionData.nCollectionInnerItemType], false));
                nBezierAnimUIelementCount = pBezierAnimation.Count;

                // Multiplayer scoring matches the coin case: 1 point per item, sent to the
                // network.
                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                {
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj").transform.Find("1Obj1_Image").GetComponent<Animation>().Play();

                    CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.MP_PlayerScore += 1;
                    CALVILIO_MP_NetworkManager.UpdateLocalPlayerScore(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.MP_PlayerScore);
                }
			}
			else if (nGameMode == 1 && pMissionData.nMissionType == (int)CALVILIO_MissionType.MultipleCollect)
			{
				// The item's numeric name selects the row of nMultipleCollectionDatas whose column
				// 0 holds that id. Only the first match counts, and an id in no row adds nothing.
				for (int i = 0; i < pMissionData.nNumOfMultipleCollection; i++)
				{
					if (pMissionData.nMultipleCollectionDatas[i, 0] == int.Parse(col.gameObject.name))
					{
						nCollectedMultipleItemCount[i]++;

                        Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
                        Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);

                        // The default start point uses rects 3 to 5 in three-item missions and
                        // rect i + 1 otherwise.
                        Vector3 _CoinStartPos;
                        if (pMissionData.nNumOfMultipleCollection == 3)
                        {
                            if (i == 0)
                                _CoinStartPos = new Vector3(CALVILIO_GameView.rect_MultipleCollectionItemImg[3].x, CALVILIO_GameView.rect_MultipleCollectionItemImg[3].y, 0.0f);
                            else if (i == 1)
                                _CoinStartPos = new Vector3(CALVILIO_GameView.rect_MultipleCollectionItemImg[4].x, CALVILIO_GameView.rect_MultipleCollectionItemImg[4].y, 0.0f);
                            else
                                _CoinStartPos = new Vector3(CALVILIO_GameView.rect_MultipleCollectionItemImg[5].x, CALVILIO_GameView.rect_MultipleCollectionItemImg[5].y, 0.0f);
                        }
                        else
                            _CoinStartPos = new Vector3(CALVILIO_GameView.rect_MultipleCollectionItemImg[i + 1].x, CALVILIO_GameView.rect_MultipleCollectionItemImg[i + 1].y, 0.0f);
                        
						// Two- and three-item missions replace that start point with their target
						// image's position, with x moved right by a small scaled amount per image.
						// Other counts keep the rect.
						if (pMissionData.nNumOfMultipleCollection == 2)
						{
							if (i == 0)
							{
                                _CoinStartPos = CALVILIO_GameView.Double_TargetImg1.transform.position;
                                _CoinStartPos.x = CALVILIO_GameView.Double_TargetImg1.transform.position.x + CALVILIO_UIcommonFunc.ScaleX(18);
							}
							else
							{
                                _CoinStartPos = CALVILIO_GameView.Double_TargetImg2.transform.position;
                                _CoinStartPos.x = CALVILIO_GameView.Double_TargetImg2.transform.position.x + CALVILIO_UIcommonFunc.ScaleX(18);
							}
						}
						else if (pMissionData.nNumOfMultipleCollection == 3)
						{
							if (i == 0)
							{
                                _CoinStartPos = CALVILIO_GameView.Triple_TargetImg1.transform.position;
                                _CoinStartPos.x = CALVILIO_GameView.Triple_TargetImg1.transform.position.x + CALVILIO_UIcommonFunc.ScaleX(19);
							}
							else if (i == 1)
							{
                                _CoinStartPos = CALVILIO_GameView.Triple_TargetImg2.transform.position;
                                _CoinStartPos.x = CALVILIO_GameView.Triple_TargetImg2.transform.position.x + CALVILIO_UIcommonFunc.ScaleX(16);
							}
							else
							{
                                _CoinStartPos = CALVILIO_GameView.Triple_TargetImg3.transform.position;
                                _CoinStartPos.x = CALVILIO_GameView.Triple_TargetImg3.transform.position.x + CALVILIO_UIcommonFunc.ScaleX(18);
							}
						}

                        // The end point keeps the x from before the ScaleX(20) left shift below.
                        Vector3 _CoinEndPos = new Vector3(_CoinStartPos.x, _NewItemManagedPos.y - CALVILIO_UIcommonFunc.ScaleY(40.0f), -10.0f);

                        float _fIncX = 25.0f;
                        float _fDecX = 35.0f;
                        float _fIncY = 25.0f;

                        float _fIncX_Mid = 25.0f;
                        float _fDecX_Mid = 35.0f;
                        float _fIncY_Mid = 25.0f;

                        // Example: in a three-item mission, row 1 ends with x at
                        // Triple_TargetImg2's x plus ScaleX(16) minus ScaleX(20), and y flipped
                        // against ScaleY(480).
                        _CoinStartPos.x -= CALVILIO_UIcommonFunc.ScaleX(20);
                        _CoinStartPos.y = CALVILIO_UIcommonFunc.ScaleY(480) - _CoinStartPos.y;
                        // The sprite is chosen by the item id stored in the row, not by the row
                        // index.
                        pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _CoinEndPos, _CoinStartPos, 0.0f, 0.75f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, CanvasCollectionImg[pMissionData.nMultipleCollectionDatas[i, 0]], false));
                        nBezierAnimUIelementCount = pBezierAnimation.Count;

						break;
					}
				}
			}
		
			// The placement record is removed in every mode, walking forward and stopping at the
			// first x and z match.
			for (int i = 0; i < PlayerObj.pObj.missionObj_PlacedDetails.Count; i++)
			{
				Vector3 _ObjPos1 = new Vector3(PlayerObj.pObj.missionObj_PlacedDetails.ElementAt(i).ObjPos.x, 0.0f, PlayerObj.pObj.missionObj_PlacedDetails.ElementAt(i).ObjPos.z);
				Vector3 _ObjPos2 = new Vector3(col.gameObject.transform.position.x, 0.0f, col.gameObject.transform.position.z);

				if (_ObjPos1 == _ObjPos2)
				{
					PlayerObj.pObj.missionObj_PlacedDetails.RemoveAt(i);
					break;
				}
			}

			// Every collection object that passes the position guard plays the pickup sound.
			playSound((int)audios.Pickup_ID, 1, false);
		}

		if (col.gameObject.CompareTag(CALVILIO_Constants.Tag_Letter))
		{
            // Unlike the other pickups, the position is recorded only after the sound is started.
            if (lastCollidedCoinPosition == col.gameObject.transform.position)
                return;

			playSound((int)audios.Pickup_ID, 1, false);

            lastCollidedCoinPosition = col.gameObject.transform.position;
			Destroy(col.gameObject);
			
			// Letters only affect play in a Connect_Letter mission. Elsewhere they are just
			// destroyed with a sound.
			if (nGameMode == 1 && pMissionData.nMissionType == (int)CALVILIO_MissionType.Connect_Letter)
			{
                // go_LTR_ID is the Word_Score child under Word_Text and shows the multiplayer word
                // score.
                GameObject go_LTR_ID = pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word_Score").gameObject;
                bool _bPicked = false;

                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                {
                    // In multiplayer, each unused slot in pCharArray holding this letter is tried
                    // against the words in MP_WordTobeFind.
                    for (int i = 0; i <= pCharArray.Length - 1; i++)
                    {
                        if (char.Parse(col.gameObject.name) == pCharArray[i].character && pCharArray[i].isEnable == false)
                        {
                            bool _bIsMatched = false;

                            for (int j = 0; j < pMissionData.MP_WordTobeFind.Length; j++)
                            {
                                // _bContain becomes true only when a cell was coloured. A word
                                // whose matching cells are all green already lets the search move
                                // on to the next word.
                                bool _bContain = false;
                                if (pMissionData.MP_WordTobeFind[j].Contains(pCharArray[i].character.ToString()))
                                {
                                    // Each word row has cells Char_0 to Char_6. A cell matches
                                    // when its text equals the letter and it is not yet green;
                                    // green marks letters already found.
                                    for (int k = 0; k < 7; k++)
                                    {
                                        var _txt = pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").transform.Find("Word" + (j + 1)).transform.Find("Char_" + k).GetComponent<TextMeshProUGUI>();

                                        if (!string.IsNullOrEmpty(_txt.text) && _txt.text.Equals(pCharArray[i].character.ToString()) && _txt.color != Color.green)
                                        {
                                            _txt.color = Color.green;
                                            _bIsMatched = true;
                                            _bContain = true;
                                            pCharArray[i].isEnable = true;

                                            Vector3 _CharPosManaged = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
                                            Vector3 _Destination = new Vector3(_CharPosManaged.x, PlayerObj.fDeviceHeight - _CharPosManaged.y, 0.0f);
                                            // This y is flipped against an unscaled 470, unlike
                                            // the ScaleY(480) used elsewhere.
                                            Vector3 _CharStartPos = new Vector3(_txt.transform.position.x, 470 - _txt.transform.position.y, 0.0f);
                                            Vector3 _CharEndPos = new Vector3(_CharStartPos.x, _Destination.y - CALVILIO_UIcommonFunc.ScaleY(40), -10.0f);

                                            // The base radius is ScaleX(40), with 3.5 and 0.5
                                            // times that derived from it. Example: a base of 40
                                            // gives 140 and 20, and the y set is built the same
                                            // way from ScaleY(40).
                                            float _fTwoRds = CALVILIO_UIcommonFunc.ScaleX(40);
                                            float _fThreeRds = _fTwoRds + (_fTwoRds * 2.5f);
                                            float _fTwoRds_ = _fTwoRds - (_fTwoRds * 0.5f);

                                            float _fTwoRds__ = CALVILIO_UIcommonFunc.ScaleY(40);
                                            float _fThreeRds__ = _fTwoRds__ + (_fTwoRds__ * 2.5f);
                                            float _fTwoRds___ = _fTwoRds__ - (_fTwoRds__ * 0.5f);

                                            pBezierAnimation.Add(new CALVILIO_BezierAnimation(_Destination, _CharEndPos, _CharStartPos, 0.0f, 0.75f, _fTwoRds, _fTwoRds__, _fThreeRds, _fThreeRds__, _fTwoRds_, _fTwoRds___, pCharArray[i].character.ToString(), Color.yellow, CALVILIO_UIcommonFunc.ScaleX(20)));
                                            nBezierAnimUIelementCount = pBezierAnimation.Count;

                                            _bPicked = true;

                                            // Each found letter adds 1. checkFinishedWords runs
                                            // before the score text and the network update.
                                            CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nWordFindScore += 1;
                                            checkFinishedWords();

                                            go_LTR_ID.GetComponentInChildren<TextMeshProUGUI>().text = string.Empty + CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nWordFindScore;
                                            CALVILIO_MP_NetworkManager.UpdateLocalPlayerScore(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nWordFindScore);
                                            break;
                                        }
                                    }

                                    if (_bContain)
                                        break;
                                }
                            }

                            // The search stops after the first slot that coloured a cell. If none
                            // did, later slots with the same letter are tried.
                            if (_bIsMatched)
                                break;
                        }
                    }
                }
                else
                {
                    // In single player the search runs from the end of pCharArray. The first
                    // unused slot holding the letter is enabled, and its animation ends at the
                    // slot's stored X and Y with size 10.
                    for (int i = pCharArray.Length - 1; i >= 0; i--)
                    {
                        if (char.Parse(col.gameObject.name) == pCharArray[i].character && pCharArray[i].isEnable == false)
                        {
                            pCharArray[i].isEnable = true;

                            Vector3 _CharPosManaged = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
                            Vector3 _Destination = new Vector3(_CharPosManaged.x, PlayerObj.fDeviceHeight - _CharPosManaged.y, 0.0f);
                            Vector3 _CharStartPos = new Vector3(pCharArray[i].X, pCharArray[i].Y, 0.0f);
                            Vector3 _CharEndPos = new Vector3(_CharStartPos.x, _Destination.y - CALVILIO_UIcommonFunc.ScaleY(40), -10.0f);

                            float _fIncX = 25.0f;
                            float _fDecX = 35.0f;
                            float _fIncY = 25.0f;

                            float _fIncX_Mid = 25.0f;
                            float _fDecX_Mid = 35.0f;
                            float _fIncY_Mid = 25.0f;

                            pBezierAnimation.Add(new CALVILIO_BezierAnimation(_Destination, _CharEndPos, _CharStartPos, 0.0f, 0.75f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, pCharArray[i].character.ToString(), Color.yellow, 10.0f));
                            nBezierAnimUIelementCount = pBezierAnimation.Count;

                            _bPicked = true;
                            break;
                        }
                    }
                }

                // A letter that fills no slot still flies, toward a point near the top-left corner
                // starting at ScaleX(10) and Screen.height, with size 50.
                if (!_bPicked)
                {
                    Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
                    Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);

                    Vector3 _CharStartPos = new Vector3(CALVILIO_UIcommonFunc.ScaleX(10), Screen.height, 0.0f);
                    Vector3 _CharEndPos = new Vector3(_CharStartPos.x, _NewItemManagedPos.y - CALVILIO_UIcommonFunc.ScaleY(200), -10.0f);

                    float _fIncX = 25.0f;
                    float _fDecX = 35.0f;
                    float _fIncY = 25.0f;

                    float _fIncX_Mid = 25.0f;
                    float _fDecX_Mid = 35.0f;
                    float _fIncY_Mid = 25.0f;

                    pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _CharEndPos, _CharStartPos, 0.0f, 0.75f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, char.Parse(col.gameObject.name).ToString(), Color.yellow, 50));
                    nBezierAnimUIelementCount = pBezierAnimation.Count;
                }
			}
		}

        // This branch is reached only when bGameOver is false or the mission is completed, because
        // of the earlier return.
        if (col.gameObject.CompareTag(CALVILIO_Constants.Tag_SplPowers))
        {

				// Uses the same shared position guard as coins, collection items and letters.
				if (lastCollidedCoinPosition == col.gameObject.transform.position)
					return;
				else 
					lastCollidedCoinPosition = col.gameObject.transform.position;

			int _nCollectibleObjVal = int.Parse(col.gameObject.name);

				switch (_nCollectibleObjVal)
				{
				
				// The magnet sets its flags and start time, shows _Go_Magnet and replaces its
				// display entry.
				case (int)CALVILIO_SpecialPowers.E_900_Magnet:
					playSound((int)audios.Pickup_ID, 0.8f, false);

					bSplPowersActivated = true;

					bMagnet = true;
					CALVILIO_Constants.fMagnetPowerStartTime = Time.time;

					_Go_Magnet.SetActive(true);

					// The old entry is removed before a new one is added, so each power keeps one
					// display entry with a fresh start time. Multiplayer uses a fixed 10 seconds
					// instead of fMagnetPowerTotTime.
					remove_SplPowerDisplayPos((int)CALVILIO_SpecialPowers.E_900_Magnet);

					if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
						CALVILIO_GameView.pCalvilioDispProp.Add(new CALVILIO_DisplayProperties((int)CALVILIO_SpecialPowers.E_900_Magnet, new Rect(0, 0, 0, 0), Magnet_Img, CALVILIO_Constants.fMagnetPowerStartTime, 10.0f));
					else
						CALVILIO_GameView.pCalvilioDispProp.Add(new CALVILIO_DisplayProperties((int)CALVILIO_SpecialPowers.E_900_Magnet, new Rect(0, 0, 0, 0), Magnet_Img, CALVILIO_Constants.fMagnetPowerStartTime, CALVILIO_Constants.fMagnetPowerTotTime));
					
					// update_SplPowerDisplayPos runs after each Add so the new entry gets its
					// drawPos.
					update_SplPowerDisplayPos();

					break;
				// These effects are the same as the medkit handling in the game-over block.
				case (int)CALVILIO_SpecialPowers.E_901_500ml_BOX:
				{
					playSound((int)audios.Pickup_ID, 0.8f, false);

					Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
					Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);

					Vector3 _MedKitStartPos = new Vector3(CALVILIO_GameView.rect_HeroHealthBar.x + (CALVILIO_GameView.rect_HeroHealthBar.width / 2), CALVILIO_GameView.rect_HeroHealthBar.y, 0.0f);
					Vector3 _MedKitEndPos = new Vector3(_MedKitStartPos.x, _NewItemManagedPos.y - CALVILIO_UIcommonFunc.ScaleY(40.0f), -10.0f);

					float _fIncX = 25.0f;
					float _fDecX = 35.0f;
					float _fIncY = 25.0f;

					float _fIncX_Mid = 25.0f;
					float _fDecX_Mid = 35.0f;
					float _fIncY_Mid = 25.0f;

					pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _MedKitEndPos, _MedKitStartPos, 0.0f, 0.75f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, MedkitPlus_Img, false));
					nBezierAnimUIelementCount = pBezierAnimation.Count;

					PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeter;
					PlayerObj.nEnergyMeterNext = PlayerObj.nEnergyMeter + CALVILIO_Constants.Multiplier_MedPlus;
					PlayerObj.fTimeForEnergyMeterChanges = 0.0f;
					PlayerObj.bEnergyMeterChangesinBezier = true;

					CALVILIO_GameView.bLowEnergy_Hero = true;
					CALVILIO_GameView.fLowEnergy_Hero_StrtTime = Time.time;

					if (_AudioSource3.isPlaying && PlayerObj.nEnergyMeterNext > 0.05f)
						_AudioSource3.Stop();
				}
					break;
				// This case has no braces, so its locals share the switch's scope with the other
				// cases. That is why they carry a trailing underscore.
				case (int)CALVILIO_SpecialPowers.E_902_30ml_BOX:
					playSound((int)audios.Pickup_ID, 0.8f, false);

					Vector3 _ItemManagedPos_ = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
					Vector3 _NewItemManagedPos_ = new Vector3(_ItemManagedPos_.x, PlayerObj.fDeviceHeight - _ItemManagedPos_.y, 0.0f);

					Vector3 _MedKitStartPos_ = new Vector3(CALVILIO_GameView.rect_HeroHealthBar.x + (CALVILIO_GameView.rect_HeroHealthBar.width / 2), CALVILIO_GameView.rect_HeroHealthBar.y, 0.0f);
					Vector3 _MedKitEndPos_ = new Vector3(_MedKitStartPos_.x, _NewItemManagedPos_.y - CALVILIO_UIcommonFunc.ScaleY(40.0f), -10.0f);

					float _fIncX_ = 25.0f;
					float _fDecX_ = 35.0f;
					float _fIncY_ = 25.0f;

					float _fIncX_Mid_ = 25.0f;
					float _fDecX_Mid_ = 35.0f;
					float _fIncY_Mid_ = 25.0f;

					pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos_, _MedKitEndPos_, _MedKitStartPos_, 0.0f, 0.75f, _fIncX_, _fIncY_, _fDecX_, _fDecX_Mid_, _fIncX_Mid_, _fIncY_Mid_, MedBox_Img, false));
					nBezierAnimUIelementCount = pBezierAnimation.Count;

					PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeter;
					PlayerObj.nEnergyMeterNext = PlayerObj.nEnergyMeter + CALVILIO_Constants.Multiplier_MedKit;
					PlayerObj.fTimeForEnergyMeterChanges = 0.0f;
					PlayerObj.bEnergyMeterChangesinBezier = true;

					CALVILIO_GameView.bLowEnergy_Hero = true;
					CALVILIO_GameView.fLowEnergy_Hero_StrtTime = Time.time;

					if (_AudioSource3.isPlaying && PlayerObj.nEnergyMeterNext > 0.05f)
						_AudioSource3.Stop();
					break;
				case (int)CALVILIO_SpecialPowers.E_903_Coin2X:
					playSound((int)audios.Pickup_ID, 0.8f, false);

					bSplPowersActivated = true;

					// Setting one multiplier clears the other, so at most one is active after a
					// pickup. Change_CoinTexture receives the multiplier.
					bCoin_2x = true;
					CALVILIO_Constants.fCoin_2x_StartTime = Time.time;
					bCoin_3x = false;

					CALVILIO_ObjPlacing.Change_CoinTexture(2);

					remove_SplPowerDisplayPos((int)CALVILIO_SpecialPowers.E_903_Coin2X);

					if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
						CALVILIO_GameView.pCalvilioDispProp.Add(new CALVILIO_DisplayProperties((int)CALVILIO_SpecialPowers.E_903_Coin2X, new Rect(0, 0, 0, 0), Coin_2X_Img, CALVILIO_Constants.fCoin_2x_StartTime, 10.0f));
					else
						CALVILIO_GameView.pCalvilioDispProp.Add(new CALVILIO_DisplayProperties((int)CALVILIO_SpecialPowers.E_903_Coin2X, new Rect(0, 0, 0, 0), Coin_2X_Img, CALVILIO_Constants.fCoin_2x_StartTime, CALVILIO_Constants.fCoin_2x_TotTime));

					update_SplPowerDisplayPos();

					break;
				case (int)CALVILIO_SpecialPowers.E_904_Coin3X:
					playSound((int)audios.Pickup_ID, 0.8f, false);

					bSplPowersActivated = true;

					// Mirrors the 2x case with 3, the 3x sprite and the 3x timers.
					bCoin_3x = true;
					CALVILIO_Constants.fCoin_3x_StartTime = Time.time;
					bCoin_2x = false;

					CALVILIO_ObjPlacing.Change_CoinTexture(3);

					remove_SplPowerDisplayPos((int)CALVILIO_SpecialPowers.E_904_Coin3X);

					if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
						CALVILIO_GameView.pCalvilioDispProp.Add(new CALVILIO_DisplayProperties((int)CALVILIO_SpecialPowers.E_904_Coin3X, new Rect(0, 0, 0, 0), Coin_3X_Img, CALVILIO_Constants.fCoin_3x_StartTime, 10.0f));
					else
						CALVILIO_GameView.pCalvilioDispProp.Add(new CALVILIO_DisplayProperties((int)CALVILIO_SpecialPowers.E_904_Coin3X, new Rect(0, 0, 0, 0), Coin_3X_Img, CALVILIO_Constants.fCoin_3x_StartTime, CALVILIO_Constants.fCoin_3x_TotTime));

					update_SplPowerDisplayPos();

					break;
					
				// The bomb only hurts an unprotected hero. The crate is still deactivated and
				// unlisted below even when its effect is blocked.
				case (int)CALVILIO_SpecialPowers.E_905_Bomb_Crate:

					if (Time.time - CALVILIO_Constants.useKeyLifeStartTime >= CALVILIO_Constants.useKeyTotLifeTime && bInvisibleMode == false && bAIMode == false && bAutoMaticModefrTesting == false)
					{
						playSound((int)audios.Enemy_Explosion_ID, 1.0f, false);
						
						playSound((int)audios.Bat_Hit_ID, 1, false);
						
						GameOver_AnimationSelection((int)calviLio_E_ThreatAnimSelction.AnimSelection_Chest);
						
						// The smoke effect is moved to the player and played.
						_Go_Smoke.SetActive(true);
						_Go_Smoke.transform.position = player.transform.position;
						_Go_Smoke.GetComponent<ParticleSystem>().Play();

						// Any glow object at the crate's position is removed along with it.
						CALVILIO_ObjPlacing.destroy_GlowObjBased_GivenPos(col.gameObject.transform.position);
					}

					break;
				// The suicide bomber plays the decoy animation. It is excluded from the
				// deactivation below, so it stays in the scene and in splPowersObj_PlacedDetails.
				case (int)CALVILIO_SpecialPowers.E_906_SuicideBomber:

					if(Time.time - CALVILIO_Constants.useKeyLifeStartTime >= CALVILIO_Constants.useKeyTotLifeTime && bInvisibleMode == false && bAIMode == false && bAutoMaticModefrTesting == false)
					{
						playSound((int)audios.Decoy_ID, 1.0f, false);
						playSound((int)audios.Bat_Hit_ID, 1, false);
						
						GameOver_AnimationSelection((int)calviLio_E_ThreatAnimSelction.AnimSelection_Decoy);
					}

					break;
				case (int)CALVILIO_SpecialPowers.E_907_Shield:

					// The shield only requires AI and test mode to be off, not the timer or
					// invisibility, so a second shield while invisible resets the start time.
					if(!bAIMode && !bAutoMaticModefrTesting)
					{
                        playSound((int)audios.Pickup_ID, 0.8f, false);

                        bSplPowersActivated = true;

                        bInvisibleMode = true;
                        CALVILIO_Constants.fInvisbleMode_StartTime = Time.time;
                        // bReduceAlpha is raised together with invisibility.
                        bReduceAlpha = true;

                        remove_SplPowerDisplayPos((int)CALVILIO_SpecialPowers.E_907_Shield);

                        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                            CALVILIO_GameView.pCalvilioDispProp.Add(new CALVILIO_DisplayProperties((int)CALVILIO_SpecialPowers.E_907_Shield, new Rect(0, 0, 0, 0), Shield_Img, CALVILIO_Constants.fInvisbleMode_StartTime, 10.0f));
                        else
                            CALVILIO_GameView.pCalvilioDispProp.Add(new CALVILIO_DisplayProperties((int)CALVILIO_SpecialPowers.E_907_Shield, new Rect(0, 0, 0, 0), Shield_Img, CALVILIO_Constants.fInvisbleMode_StartTime, CALVILIO_Constants.fInvisbleMode_TotTime));

                        update_SplPowerDisplayPos();

                        Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
                        Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);

                        // The start point is read from the last entry added to pCalvilioDispProp.
                        // That is the entry just added, and update_SplPowerDisplayPos has already
                        // placed its drawPos. Swapping these two steps would start from the empty
                        // Rect(0,0,0,0).
                        Vector3 _StartPos = new Vector3(CALVILIO_GameView.pCalvilioDispProp.ElementAt(CALVILIO_GameView.pCalvilioDispProp.Count - 1).drawPos.x + CALVILIO_GameView.pCalvilioDispProp.ElementAt(CALVILIO_GameView.pCalvilioDispProp.Count - 1).drawPos.width / 2, CALVILIO_GameView.pCalvilioDispProp.ElementAt(CALVILIO_GameView.pCalvilioDispProp.Count - 1).drawPos.y, 0.0f);
                        Vector3 _EndPos = new Vector3(_StartPos.x, _NewItemManagedPos.y - CALVILIO_UIcommonFunc.ScaleY(40.0f), -10.0f);

                        float _fIncX = 25.0f;
                        float _fDecX = 35.0f;
                        float _fIncY = 25.0f;

                        float _fIncX_Mid = 25.0f;
                        float _fDecX_Mid = 35.0f;
                        float _fIncY_Mid = 25.0f;

                        pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _EndPos, _StartPos, 0.0f, 0.75f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, Shield_Img, false));
                        nBezierAnimUIelementCount = pBezierAnimation.Count;
                    }

					break;
				case (int)CALVILIO_SpecialPowers.E_908_SpeedInc:

					if (Time.time - CALVILIO_Constants.useKeyLifeStartTime >= CALVILIO_Constants.useKeyTotLifeTime && bInvisibleMode == false && bAIMode == false && bAutoMaticModefrTesting == false)
					{
						playSound((int)audios.Pickup_ID, 0.8f, false);

						bSplPowersActivated = true;

						bSpdInc = true;

						// Only the first stack changes speed. fSpd_Inc_PrevSpd stores the speed
						// before the boost, which is then multiplied by 1.25, e.g. 8 becomes 10.
						// fSpd_BeforeAll is saved only when no slowdown is active, so it keeps the
						// speed from before any effect.
						if (bSpeedIncCnt == 0)
						{
							if (bSpeedDecCnt == 0)
								fSpd_BeforeAll = PlayerObj.speed;
							CALVILIO_Constants.fSpdInc_StartTime = Time.time;
							fSpd_Inc_PrevSpd = PlayerObj.speed;
							PlayerObj.speed *= 1.25f;
						}

						// The count grows with each pickup. The displayed duration is
						// fSpdInc_TotTime times the count, while the start time stays at the first
						// pickup. Example: a total time of 5 gives 15 seconds after the third
						// pickup, counted from the first.
						bSpeedIncCnt += 1;

						remove_SplPowerDisplayPos((int)CALVILIO_SpecialPowers.E_908_SpeedInc);

						// This entry has no separate multiplayer duration, unlike the magnet, coin
						// and shield entries.
						CALVILIO_GameView.pCalvilioDispProp.Add(new CALVILIO_DisplayProperties((int)CALVILIO_SpecialPowers.E_908_SpeedInc, new Rect(0, 0, 0, 0), SpeedInc_Img, CALVILIO_Constants.fSpdInc_StartTime, CALVILIO_Constants.fSpdInc_TotTime * bSpeedIncCnt));

						update_SplPowerDisplayPos();



						Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
						Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);

						Vector3 _StartPos = new Vector3(CALVILIO_GameView.pCalvilioDispProp.ElementAt(CALVILIO_GameView.pCalvilioDispProp.Count - 1).drawPos.x + CALVILIO_GameView.pCalvilioDispProp.ElementAt(CALVILIO_GameView.pCalvilioDispProp.Count - 1).drawPos.width / 2, CALVILIO_GameView.pCalvilioDispProp.ElementAt(CALVILIO_GameView.pCalvilioDispProp.Count - 1).drawPos.y, 0.0f);
						Vector3 _EndPos = new Vector3(_StartPos.x, _NewItemManagedPos.y - CALVILIO_UIcommonFunc.ScaleY(40.0f), -10.0f);

						float _fIncX = 25.0f;
						float _fDecX = 35.0f;
						float _fIncY = 25.0f;

						float _fIncX_Mid = 25.0f;
						float _fDecX_Mid = 35.0f;
						float _fIncY_Mid = 25.0f;

						pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _EndPos, _StartPos, 0.0f, 0.75f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, SpeedInc_Img, false));
						nBezierAnimUIelementCount = pBezierAnimation.Count;
					}

					break;
				case (int)CALVILIO_SpecialPowers.E_909_SpeedDec:

					if (Time.time - CALVILIO_Constants.useKeyLifeStartTime >= CALVILIO_Constants.useKeyTotLifeTime && bInvisibleMode == false && bAIMode == false && bAutoMaticModefrTesting == false)
					{
						playSound((int)audios.Pickup_ID, 0.8f, false);

						bSplPowersActivated = true;

						bSpdDec = true;

						// Mirrors the speed boost with a factor of 0.6, e.g. 10 becomes 6. With
						// both active, 10 becomes 12.5 and then 7.5, and fSpd_BeforeAll stays 10.
						if (bSpeedDecCnt == 0)
						{
							if (bSpeedIncCnt == 0)
								fSpd_BeforeAll = PlayerObj.speed;
							CALVILIO_Constants.fSpdDec_StartTime = Time.time;
							fSpd_Dec_PrevSpd = PlayerObj.speed;
							PlayerObj.speed *= 0.6f;
						}

						bSpeedDecCnt += 1;

						remove_SplPowerDisplayPos((int)CALVILIO_SpecialPowers.E_909_SpeedDec);

						CALVILIO_GameView.pCalvilioDispProp.Add(new CALVILIO_DisplayProperties((int)CALVILIO_SpecialPowers.E_909_SpeedDec, new Rect(0, 0, 0, 0), SpeedDec_Img, CALVILIO_Constants.fSpdDec_StartTime, CALVILIO_Constants.fSpdDec_TotTime * bSpeedDecCnt));

						update_SplPowerDisplayPos();


						Vector3 _ItemManagedPos = Camera.main.WorldToScreenPoint(col.gameObject.transform.position);
						Vector3 _NewItemManagedPos = new Vector3(_ItemManagedPos.x, PlayerObj.fDeviceHeight - _ItemManagedPos.y, 0.0f);

						Vector3 _StartPos = new Vector3(CALVILIO_GameView.pCalvilioDispProp.ElementAt(CALVILIO_GameView.pCalvilioDispProp.Count - 1).drawPos.x + CALVILIO_GameView.pCalvilioDispProp.ElementAt(CALVILIO_GameView.pCalvilioDispProp.Count - 1).drawPos.width / 2, CALVILIO_GameView.pCalvilioDispProp.ElementAt(CALVILIO_GameView.pCalvilioDispProp.Count - 1).drawPos.y, 0.0f);
						Vector3 _EndPos = new Vector3(_StartPos.x, _NewItemManagedPos.y - CALVILIO_UIcommonFunc.ScaleY(40.0f), -10.0f);

						float _fIncX = 25.0f;
						float _fDecX = 35.0f;
						float _fIncY = 25.0f;

						float _fIncX_Mid = 25.0f;
						float _fDecX_Mid = 35.0f;
						float _fIncY_Mid = 25.0f;

						pBezierAnimation.Add(new CALVILIO_BezierAnimation(_NewItemManagedPos, _EndPos, _StartPos, 0.0f, 0.75f, _fIncX, _fIncY, _fDecX, _fDecX_Mid, _fIncX_Mid, _fIncY_Mid, SpeedDec_Img, false));
						nBezierAnimUIelementCount = pBezierAnimation.Count;

						// The AI player is told only when isAIplayerAvailable is set.
						if(isAIplayerAvailable)
							CALVILIO_AIPlayer.setDissconnectSpdCalc();
					}

					break;
				}

			// Every power id except the suicide bomber loses its record and is deactivated,
			// including unknown ids and powers whose effect was blocked.
			if (int.Parse(col.gameObject.name) != (int)CALVILIO_SpecialPowers.E_906_SuicideBomber)
				{
					for (int i = PlayerObj.pObj.splPowersObj_PlacedDetails.Count - 1; i >= 0; i--)
					{
						Vector3 _ObjPos1 = new Vector3(PlayerObj.pObj.splPowersObj_PlacedDetails.ElementAt(i).ObjPos.x, 0.0f, PlayerObj.pObj.splPowersObj_PlacedDetails.ElementAt(i).ObjPos.z);
						Vector3 _ObjPos2 = new Vector3(col.gameObject.transform.position.x, 0.0f, col.gameObject.transform.position.z);
						
						if (_ObjPos1 == _ObjPos2)
						{
							PlayerObj.pObj.splPowersObj_PlacedDetails.RemoveAt(i);
							break;
						}
					}

					col.gameObject.SetActive(false);
				}
            }

        // The glow object is destroyed, together with any glow object at its position. The
        // position is still readable because Destroy is deferred.
        if (col.gameObject.CompareTag(CALVILIO_Constants.Tag_Glow))
        {
            Destroy(col.gameObject);
            CALVILIO_ObjPlacing.destroy_GlowObjBased_GivenPos(col.gameObject.transform.position);
        }
    }
}
