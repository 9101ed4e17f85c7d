/*
 * Runs the hero's per-frame movement rules: it moves the hero between three lane offsets from
 * input values 1 (left) and 2 (right), or follows device tilt when accelerometer mode is on. It
 * also drains or blends the energy meter, sets running and animator speed, and picks up and throws
 * objects along the path. The lane methods share offset_Laneoffset, the two shift flags,
 * fTimeOffsetChange, nUserInput and the animator state. A shift flag must be set before
 * FindNxtLaneOffset is called, because that method reads the flags. Throw_pickedObjects relies on
 * pickingThrowObjects having already set PickedObj_InstanceID and ThrowObj_Placed_Pos.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
     /// <summary>
     /// Works in two phases each frame: it first decides whether a new shift can start, then
     /// advances whichever shift is running. While turning, a shift starts only when the adjacent
     /// path entry on the pressed side is -1. Otherwise a shift needs the hero not already on the
     /// outer lane on that side, no shift in progress, and an animator state other than 10 or 11.
     /// </summary>
     void OffsetFixing(float OffsetSwitchingTime)                                                                    //OffsetSwitchingTime: fractional time taken to shift lanes
     {
          if(bTurning)
          {
               // && binds tighter than ||, so this reads (input 1 and entry 1 is -1) or (input 2
               // and entry 2 is -1).
               if(nUserInput == 1 && nHeroAdjPath[1] == -1 || nUserInput == 2 && nHeroAdjPath[2] == -1)
               {
                    if(nUserInput == 1 && offset_Laneoffset != -PlayerObj.fTotalOffsetDeviation && !bLeftLaneShift && !bRightLaneShift && CALVILIO_AnimStatesCntrler.nHeroAnimState != 10)
                    {
                         playSound(25, 0.8f, false); 
                         bLeftLaneShift = true;
                         bRightLaneShift = false;
                         // The start offset is saved for the easing, and the flag is already set,
                         // so FindNxtLaneOffset picks the left neighbour. From the centre this
                         // gives -fTotalOffsetDeviation.
                         fprevOffet = offset_Laneoffset;
                         fDestinationLaneOffset = FindNxtLaneOffset(offset_Laneoffset);
                         CALVILIO_AnimStatesCntrler.nHeroAnimState = 10;
                    }
                    else if(nUserInput == 2 && offset_Laneoffset != PlayerObj.fTotalOffsetDeviation && !bRightLaneShift && !bLeftLaneShift  && CALVILIO_AnimStatesCntrler.nHeroAnimState != 11)
                    {
                         playSound(25, 0.8f, false); 
                         bRightLaneShift = true;
                         bLeftLaneShift = false;
                         fprevOffet = offset_Laneoffset;
                         fDestinationLaneOffset = FindNxtLaneOffset(offset_Laneoffset);
                         CALVILIO_AnimStatesCntrler.nHeroAnimState = 11;
                    }
               }
          }
          else if(!bTurning && nUserInput == 1 && offset_Laneoffset != -PlayerObj.fTotalOffsetDeviation && !bLeftLaneShift && !bRightLaneShift && CALVILIO_AnimStatesCntrler.nHeroAnimState != 10)
          {
               playSound(25, 0.8f, false); 
               bLeftLaneShift = true;
               bRightLaneShift = false;
               fprevOffet = offset_Laneoffset;
               fDestinationLaneOffset = FindNxtLaneOffset(offset_Laneoffset);
               CALVILIO_AnimStatesCntrler.nHeroAnimState = 10;
          }
          else if(!bTurning && nUserInput == 2 && offset_Laneoffset != PlayerObj.fTotalOffsetDeviation && !bRightLaneShift && !bLeftLaneShift && CALVILIO_AnimStatesCntrler.nHeroAnimState != 11)
          {
               playSound(25, 0.8f, false); 
               bRightLaneShift = true;
               bLeftLaneShift = false;
               fprevOffet = offset_Laneoffset;
               fDestinationLaneOffset = FindNxtLaneOffset(offset_Laneoffset);
               CALVILIO_AnimStatesCntrler.nHeroAnimState = 11;
          }
          else if(!bTurning)
          {
               // Only reached when no new shift could start, so a press that cannot be answered
               // now is dropped instead of firing later.
               if(nUserInput == 1 || nUserInput == 2)
               {
                    if(!bLeftLaneShift && !bRightLaneShift)
                    {
                         nUserInput = 0;          //set user input to null if it can't be responded
                    }
               }
          }
          if (bLeftLaneShift)
          {
               // The ease is evaluated with the time elapsed before this frame's increment.
               fLaneTempOffset = CALVILIO_EaseFunction.Linear_ease(fTimeOffsetChange, fprevOffet, fDestinationLaneOffset, OffsetSwitchingTime);
               fTimeOffsetChange += Time.deltaTime;
               // Once the elapsed time reaches the switching time, the offset snaps to the exact
               // destination and the timer resets for the next shift. For example, with a
               // switching time of 0.2 at 60 fps, this takes about 12 frames.
               if (fTimeOffsetChange >= OffsetSwitchingTime)
               {
                    fTimeOffsetChange = 0f;
                    fLaneTempOffset = fDestinationLaneOffset;
                    bLeftLaneShift = false;
                    // Animator state 4 is left as it is, and any other state returns to 1.
                    if (CALVILIO_AnimStatesCntrler.nHeroAnimState != 4) {
                         CALVILIO_AnimStatesCntrler.nHeroAnimState = 1;
                    }
					// Inputs 3 and 4 survive the end of a shift, while 1 and 2 are cleared so that
					// one press moves exactly one lane.
					if (nUserInput != 3 && nUserInput != 4) {
						nUserInput = 0;
						}
               }
          }
          else if (bRightLaneShift)
          {
               fLaneTempOffset = CALVILIO_EaseFunction.Linear_ease(fTimeOffsetChange, fprevOffet, fDestinationLaneOffset, OffsetSwitchingTime);
               fTimeOffsetChange += Time.deltaTime;
               if (fTimeOffsetChange >= OffsetSwitchingTime)
               {
                    fTimeOffsetChange = 0f;
                    bRightLaneShift = false;
                    fLaneTempOffset = fDestinationLaneOffset;
                    if (CALVILIO_AnimStatesCntrler.nHeroAnimState != 4) {
                         CALVILIO_AnimStatesCntrler.nHeroAnimState = 1;
                    }
					if (nUserInput != 3 && nUserInput != 4) {
						nUserInput = 0;
						}
               }
          }
          // Written every frame, even with no shift running, so fLaneTempOffset must always hold
          // the last settled offset.
          offset_Laneoffset = fLaneTempOffset;
     }
     
     /// <summary>
     /// Returns true only when an AI player exists, the hero is turning, and the press is toward a
     /// side that is not already the outer lane. While the hero is still moving along its path, the
     /// test uses the three adjacent path ids. Once that movement has finished, the test is whether
     /// hero and AI are on the same path.
     /// </summary>
     private bool bCanTurnDisable()
     {
          bool bresult = false;
     
          if(isAIplayerAvailable && bTurning)
          {
               if (nUserInput == 1 && offset_Laneoffset != -PlayerObj.fTotalOffsetDeviation || nUserInput == 2 && offset_Laneoffset != PlayerObj.fTotalOffsetDeviation)
               {
                    if(!PlayerObj.bMovingFinishdInPath)
                    {
                         List<int> tempadjPathList = new List<int>();
						for (int i = 0; i < 3; i++)
						{
							// The list needs all three entries, because nUserInput (1 or 2)
							// indexes it directly below.
							tempadjPathList.Add(PlayerObj.getAdjPathID(PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse, i));
						}
						// True when entry 0 exists, the pressed side exists, and the AI's path is
						// one of the three adjacent paths but not the one on the pressed side.
						if (tempadjPathList[0] != -1 && tempadjPathList[nUserInput] != -1 && tempadjPathList.Contains(CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex) && tempadjPathList[nUserInput] != CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex)
						{
							bresult = true;
						}
					}
                    else if(PlayerObj.currentPathIndex == CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex)
                    {
                         bresult = true;
                    }
               }
          }
          return bresult;
     }
     /// <summary>
     /// Reads the low-pass filtered acceleration on every call, even when tilt control is off.
     /// Without tilt control it decides bTurning and runs the same shift logic as OffsetFixing,
     /// without sound or the turning branch. With tilt control the offset follows the device angle
     /// continuously.
     /// </summary>
     void OffsetFixing_or_AcceleroMeter(float OffsetSwitchingTime)                                                                    //OffsetSwitchingTime: fractional time taken to shift lanes
     {
          Acceleration = AccObj.LowPassFilter(Input.acceleration); 
          if(!bAcceleroMeterEnabled)
          {
            
               // bTurning is recomputed only at a path end, before path selection has finished,
               // with an AI player on a different path. In every other case it keeps its previous
               // value.
               if(PlayerObj.bMovingFinishdInPath && !bHeroPathSelctionUptoReachAnotherPathEndFinishd)
               {
                    if(isAIplayerAvailable && PlayerObj.currentPathIndex != CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex)
                    {
                         // Turning needs an adjacent path on the pressed side that exists and is
                         // not the current path.
                         if(nUserInput == 1 && PlayerObj.nAdjpathToCurPath[1] != -1 && PlayerObj.nAdjpathToCurPath[1] != PlayerObj.currentPathIndex || nUserInput == 2 && PlayerObj.nAdjpathToCurPath[2] != -1 && PlayerObj.nAdjpathToCurPath[2] != PlayerObj.currentPathIndex)
                         {
                              bTurning = true; 
                         }
                         else
                         {
                              bTurning = false; 
                         }
                    }
               }

               if(!bTurning && nUserInput == 1 && offset_Laneoffset != -PlayerObj.fTotalOffsetDeviation && !bLeftLaneShift && !bRightLaneShift && CALVILIO_AnimStatesCntrler.nHeroAnimState != 10)
               {
                    bLeftLaneShift = true;
                    bRightLaneShift = false;
               
                    fprevOffet = offset_Laneoffset;
                    fDestinationLaneOffset = FindNxtLaneOffset(offset_Laneoffset);
                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 10;
               }
               else if(!bTurning && nUserInput == 2 && offset_Laneoffset != PlayerObj.fTotalOffsetDeviation && !bRightLaneShift && !bLeftLaneShift && CALVILIO_AnimStatesCntrler.nHeroAnimState != 11)
               {
                    bRightLaneShift = true;
                    bLeftLaneShift = false;
               
                    fprevOffet = offset_Laneoffset;
                    fDestinationLaneOffset = FindNxtLaneOffset(offset_Laneoffset);
                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 11;
               }
               else if(!bTurning)
               {
                    if(nUserInput == 1 || nUserInput == 2)
                    {
                         if(!bLeftLaneShift && !bRightLaneShift)
                         {
                              nUserInput = 0;          //set user input to null if it can't be responded
                         }
                    }
               }
          
               if (bLeftLaneShift)
               {
                    fLaneTempOffset = CALVILIO_EaseFunction.Linear_ease(fTimeOffsetChange, fprevOffet, fDestinationLaneOffset, OffsetSwitchingTime);
                    fTimeOffsetChange += Time.deltaTime;
                    if (fTimeOffsetChange >= OffsetSwitchingTime)
                    {
                         fTimeOffsetChange = 0f;
                         fLaneTempOffset = fDestinationLaneOffset;
                         bLeftLaneShift = false;
                         if (CALVILIO_AnimStatesCntrler.nHeroAnimState != 4) {
                              CALVILIO_AnimStatesCntrler.nHeroAnimState = 1;
                         }
						if (nUserInput != 3 && nUserInput != 4) {
							nUserInput = 0;
							}
                    }
               }
               else if (bRightLaneShift)
               {
                    fLaneTempOffset = CALVILIO_EaseFunction.Linear_ease(fTimeOffsetChange, fprevOffet, fDestinationLaneOffset, OffsetSwitchingTime);
                    fTimeOffsetChange += Time.deltaTime;
                    if (fTimeOffsetChange >= OffsetSwitchingTime)
                    {
                         fTimeOffsetChange = 0f;
                         bRightLaneShift = false;
                         fLaneTempOffset = fDestinationLaneOffset;
                         if (CALVILIO_AnimStatesCntrler.nHeroAnimState != 4) {
                              CALVILIO_AnimStatesCntrler.nHeroAnimState = 1;
                         }
					if (nUserInput != 3 && nUserInput != 4) {
						nUserInput = 0;
						}
                    }
               }
               offset_Laneoffset = fLaneTempOffset;   
          }
          else
          {
               // 10000 acts as the not-yet-calibrated marker. The first call records the resting
               // tilt and angle and opens a window of ±45° around that angle.
               if(initAccDiff == 10000)
               {
                    // Rounded to three decimals.
                    initAccDiff = Mathf.Round(Input.acceleration.x * 1000f)/1000f;
                    fInitAccAngle = TchObj.angleBtwTwoPts(0, 0, Input.acceleration.x, Input.acceleration.z);
               
                    // C# % keeps the sign of a negative operand, so a negative result is wrapped
                    // into 0–360. For example, a start angle of 20 gives (20-45)%360 = -25, which
                    // becomes 335, and a maximum of 65.
                    fMinAccRange = (fInitAccAngle - 45f) % 360f ;
                    if(fMinAccRange < 0)
                         fMinAccRange = 360f + fMinAccRange;
                    fMaxAccRange =  (fInitAccAngle + 45f) % 360f;
                    // The hero starts centred at calibration.
                    offset_Laneoffset = 0;
               }
               Vector2 accVec2 = new Vector2(Acceleration.x, Acceleration.z);
               float acceng = TchObj.angleBtwTwoPts(0, 0, accVec2.x, accVec2.y);
               // When this test fails, the previous offset is kept.
               if(acceng > fMinAccRange || acceng < fMaxAccRange)
               {
                    // Mathf.DeltaAngle gives the signed shortest difference, from -180 to 180, and
                    // a 45° tilt maps to the full deviation. With a deviation of 2, a tilt of
                    // 22.5° gives 1. The result is rounded to three decimals and clamped to ± half
                    // the current path width times the deviation, so a width of 3 gives ±3.
                    float temp_Offset = (Mathf.DeltaAngle(fInitAccAngle, acceng)*PlayerObj.fTotalOffsetDeviation)/45;
                    temp_Offset = Mathf.Clamp(Mathf.Round(temp_Offset * 1000)/1000, -((float)PlayerObj.pathWidth[PlayerObj.currentPathIndex]/2f)*PlayerObj.fTotalOffsetDeviation, ((float)PlayerObj.pathWidth[PlayerObj.currentPathIndex]/2f)*PlayerObj.fTotalOffsetDeviation);
                    offset_Laneoffset = temp_Offset;
               }
          }
     }

     /// <summary>
     /// Maps an offset to its neighbour in the direction of the active shift flag, among the lanes
     /// -a, centerOffset and a. The comparisons are exact float equality. Moving past an outer lane
     /// returns that same lane, and any offset that is not one of the three is returned unchanged.
     /// </summary>
     float FindNxtLaneOffset(float curOffset)
     {
          float a = PlayerObj.fTotalOffsetDeviation;
          if (curOffset == -a)
          {
               if (bLeftLaneShift)
                    return -a;
               else if (bRightLaneShift)
                    return centerOffset;
          }
          else if (curOffset == centerOffset)
          {
               if (bLeftLaneShift)
                    return -a;
               else if (bRightLaneShift)
                    return a;
          }
          else if (curOffset == a)
          {
               if (bLeftLaneShift)
                    return centerOffset;
               else if (bRightLaneShift)
                    return a;
          }
          return curOffset;
     }

     /// <summary>
     /// Runs in one of two modes: a steady drain, or a blend from nEnergyMeterPrev to
     /// nEnergyMeterNext. After either mode it clamps the meter to 0–1, publishes it, and handles
     /// low-energy alerts and failure.
     /// </summary>
     public void EnergyMeterCalcHero()
     {
          if(!PlayerObj.bEnergyMeterChangesinBezier)
          {
			float fHeroEnergyDecrease = PlayerObj.EnergyDeAcceleratorFactorPerSecond;

            if(nGameMode == 1)
            {
                // Mission mode scales the drain by the current mission difficulty speed value.
                fHeroEnergyDecrease *= CALVILIO_Constants.fDiffSpd_CurVal_Mission ;
            }
			if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) {
                if( PlayerObj.nEnergyMeter > 0.2f) 
				{
                    // In multiplayer the drain is cut to a fifth, and stops entirely once the
                    // meter is at 0.2 or below.
                    fHeroEnergyDecrease *= 0.2f;
				}
				else
				{
					fHeroEnergyDecrease = 0;
				}
			}
			// With the AI on another path more than 25 units away, the drain doubles, for example
			// from 0.01 to 0.02 per second. Otherwise the meter drains only while
			// nAIPlayerActionState is 0, and no drain happens in any other state.
			if (isAIplayerAvailable && PlayerObj.currentPathIndex != CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex && Vector3.Distance (player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) > 25f) {
					PlayerObj.nEnergyMeter = PlayerObj.nEnergyMeter - Time.deltaTime * (fHeroEnergyDecrease * 2f);
			}
			else if (nAIPlayerActionState == 0) {
					PlayerObj.nEnergyMeter = PlayerObj.nEnergyMeter - Time.deltaTime * fHeroEnergyDecrease;
			}
				// Prev follows the live value, so a later blend starts from the current level.
				PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeter;
          }
          else
          {
			// Linear blend: with Prev 0.4, Next 0.8 and t 0.5, the meter is 0.6. t grows by 0.5
			// per second, so a full blend takes 2 seconds. After that t is capped at 1 and
			// draining resumes on the next frame.
			PlayerObj.nEnergyMeter = (1f - PlayerObj.fTimeForEnergyMeterChanges) * PlayerObj.nEnergyMeterPrev + PlayerObj.fTimeForEnergyMeterChanges * PlayerObj.nEnergyMeterNext;
               PlayerObj.fTimeForEnergyMeterChanges = PlayerObj.fTimeForEnergyMeterChanges + Time.deltaTime * 0.5f;
               if(PlayerObj.fTimeForEnergyMeterChanges > 1f)
               {
                    PlayerObj.fTimeForEnergyMeterChanges = 1f;
                    PlayerObj.bEnergyMeterChangesinBezier = false;
               }
          }
          // Both drain and blend can leave the 0–1 range, so the meter is clamped here.
          if(PlayerObj.nEnergyMeter < 0)
          {
               PlayerObj.nEnergyMeter = 0f;
          }
          if(PlayerObj.nEnergyMeter > 1f)
          {
               PlayerObj.nEnergyMeter = 1f;
          }
          CALVILIO_GameView.nHealth_hero = PlayerObj.nEnergyMeter;
          // Below 0.05 the warning sound loops when nSound is 0. At 0 the sound stops, the
          // out-of-energy alert is set and the mission is failed. The low-energy flag records its
          // start time only once.
          if(PlayerObj.nEnergyMeter < 0.05f)
          {
               if(nSound == 0 && !_AudioSource3.isPlaying)
               {
                    _AudioSource3.Play();
               }
               if(PlayerObj.nEnergyMeter <= 0f )
               {
                    _AudioSource3.Stop();
                    CALVILIO_GameView.sAlertText = CALVILIO_Constants.OutOfEnergy;
                    CALVILIO_GameView.nSizeAlertText = CALVILIO_GameView.nSizeOutOfEnergy;
                    setMissionFailedInCatchMode();
               }
               if(!CALVILIO_GameView.bLowEnergy_Hero)
               {
                    CALVILIO_GameView.bLowEnergy_Hero = true;
                    CALVILIO_GameView.fLowEnergy_Hero_StrtTime = Time.time;
               }
          }
          else if(CALVILIO_GameView.bLowEnergy_Hero && PlayerObj.nEnergyMeter > 0.05f)
          {
               if (Time.time - CALVILIO_GameView.fLowEnergy_Hero_StrtTime > 2f)
                    CALVILIO_GameView.bLowEnergy_Hero = false;
          }
     }


      /// <summary>
      /// Rebuilds speed from BaseSpeed on every call, so the multipliers do not compound across
      /// calls. Chase mode (0) uses the global multiplier. Any other mode uses the mission
      /// difficulty times the mission multiplier.
      /// </summary>
      void SpeedCalc()
     {
          PlayerObj.speed = PlayerObj.BaseSpeed;
          if (nGameMode == 0)
          {
               // The start-up value is stored before the MaxSpeed cap. For example, base 10 times
               // 1.2 stores 12, while the speed itself is capped to 11 if MaxSpeed is 11.
               PlayerObj.speed = fTempChaseSpdStrtUpAdj = PlayerObj.speed * CALVILIO_Constants.fGlobal_Spd_Multiplier;
          }
          else
               PlayerObj.speed = fTempMissionSpdStrtUpAdj = PlayerObj.speed  * CALVILIO_Constants.fDiffSpd_CurVal_Mission * CALVILIO_Constants.fMission_Spd_Multiplier;
          
          if(PlayerObj.speed > PlayerObj.MaxSpeed)
          {
               PlayerObj.speed = PlayerObj.MaxSpeed;
          }
          PlayerObj.PrevSpeed = PlayerObj.speed;
     }
     /// <summary>
     /// While the star1 animation has not finished, speed is the stored start-up speed times its
     /// ease value. In mission mode this applies only to missions with an id above 2.
     /// </summary>
     void AnimationSpeedCalc()
     {
           if (nGameMode == 1 && nMissionID > 2)
     {
          
          if (!CALVILIO_GameView.pAnim_MissionCompleted_star1.isAnimFinished()) {
               float incrSpd = CALVILIO_GameView.pAnim_MissionCompleted_star1.easeFunctions(0.1f, 1f, 1.5f,0);
               PlayerObj.speed = fTempMissionSpdStrtUpAdj * incrSpd;
          }
     }
     if (nGameMode == 0) {
               if (!CALVILIO_GameView.pAnim_MissionCompleted_star1.isAnimFinished()) {
                    float incrSpd = CALVILIO_GameView.pAnim_MissionCompleted_star1.easeFunctions(0.1f, 1f, 1f, 0); 
               PlayerObj.speed =  fTempChaseSpdStrtUpAdj * incrSpd;
          }
     }
          // Below 0.05 energy the animator speed is left untouched. Above it, the speed is 0.15
          // plus the interpolated value of the speed ratio to BaseSpeed.
          if(PlayerObj.nEnergyMeter >= 0.05 )
          {
               CALVILIO_AnimStatesCntrler.HeroAnimator.speed = 0.15f + pLegrangeInterPolation_AI.getResultValue(PlayerObj.speed / PlayerObj.BaseSpeed);
          } 
     }
     
     /// <summary>
     /// Raises the multiplier linearly so that it goes from Min to Max over Interval seconds. For
     /// example, Min 1, Max 2 and Interval 100 add 0.01 per second. The result is clamped on both
     /// sides.
     /// </summary>
     void GlobalSpdMultiplierCalc()
     {
          CALVILIO_Constants.fGlobal_Spd_Multiplier += ((CALVILIO_Constants.fGlobal_Spd_Multiplier_Max - CALVILIO_Constants.fGlobal_Spd_Multiplier_Min) / CALVILIO_Constants.fGlobal_Spd_Multiplier_Interval) * Time.deltaTime;
          if(CALVILIO_Constants.fGlobal_Spd_Multiplier < CALVILIO_Constants.fGlobal_Spd_Multiplier_Min)
          {
               CALVILIO_Constants.fGlobal_Spd_Multiplier = CALVILIO_Constants.fGlobal_Spd_Multiplier_Min;
          }
          else if(CALVILIO_Constants.fGlobal_Spd_Multiplier > CALVILIO_Constants.fGlobal_Spd_Multiplier_Max)
          {
               CALVILIO_Constants.fGlobal_Spd_Multiplier = CALVILIO_Constants.fGlobal_Spd_Multiplier_Max;
          }
     }
     /// <summary>
     /// Does nothing after game over. Turns the picked dynamic object into a physics object once,
     /// then computes its launch velocity and direction and removes it from the draw list.
     /// </summary>
     public void Throw_pickedObjects()
     {
          if (bGameOver)
               return;
          // A missing Rigidbody marks an object that has not been converted yet, so the tag and
          // components are added only once.
          if (CALVILIO_Objects.PickedObj_InstanceID != -1 && CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).GetComponent<Rigidbody>() == null) //Check to avoid double throwing of Obj
          {
               CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).tag = CALVILIO_Constants.Tag_ThrowObj;
               CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).AddComponent<Rigidbody>();
               CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).AddComponent<CALVILIO_ThrowObjects>();
               pThrow = CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).GetComponent<CALVILIO_ThrowObjects>();
          }
          if (CALVILIO_Objects.PickedObj_InstanceID != -1)
          {
               pThrow = CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).GetComponent<CALVILIO_ThrowObjects>();
               //1. Find Target Position
               //2. Find Resultent Velocity to hit the Target Position
               //3. With the help of Results from (1) and (2) Find Angle at whic object needs to be Thrown
               //4. Finally assigning velocity and direction to Throwobject
               float fTempLongest_path_Height = 0.5f; 
			float fTempLongest_path_Height_tmp = 0f; 
               // The target height shrinks as the AI gets closer: 0.5 by default, 0.35 under 1.5
               // units, and 0.25 under 1.25. FindTarPosForKick_ThrowObjects fills
               // fTempLongest_path_Height_tmp through ref.
               if(isAIplayerAvailable && Vector3.Distance (player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) < 1.5f)
               {
                    fTempLongest_path_Height = 0.35f;
                    if(Vector3.Distance (player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) < 1.25f)
                    {
                         fTempLongest_path_Height = 0.25f;
                    }
               }
               Vector3 targetPosForKick = FindTarPosForKick_ThrowObjects(fTempLongest_path_Height, ref fTempLongest_path_Height_tmp);
               float angle = 10f;
               
               Vector3 projPt = Hero_HandWristPos.transform.position;
               		
               Vector3 targetPos = new Vector3(targetPosForKick.x, CALVILIO_Constants.HeroHeight/4 + targetPosForKick.y, targetPosForKick.z);
               
               float fValueShouldBeReachedInY = fTempLongest_path_Height_tmp;
               
               // With the angle at 10°, sin(20°) ≈ 0.342. With gravity at -9.81, a value of 0.5
               // gives sqrt(0.5 × 9.81 / 0.342) ≈ 3.79.
               float velocity = Mathf.Sqrt(fValueShouldBeReachedInY * -Physics.gravity.y / Mathf.Sin(Mathf.Deg2Rad * (angle * 2)));
               Vector3 direction = new Vector3(targetPos.x - projPt.x, targetPos.y - projPt.y, targetPos.z - projPt.z);
               direction.Normalize();
               // The axis is perpendicular to both the aim direction and up. The target is rotated
               // by the angle about this axis through the hand position, and the direction to the
               // rotated point becomes the launch direction.
               Vector3 axis = Vector3.Cross(direction, Vector3.up);
              
               Vector3 fwd = CALVILIO_Math.RotatePoint_ByAxis(targetPos, angle, axis, projPt);
               direction = new Vector3(fwd.x - projPt.x, fwd.y - projPt.y, fwd.z - projPt.z);
               direction.Normalize();
               Vector3 I = direction * velocity;
               pThrow.vel = I;
               pThrow.dir = direction;

               // Raises the throw flag and timestamps it for the animation controller.
               bPickdObjCanThrow = true;
               CALVILIO_AnimStatesCntrler.dThrowObjTrueTime = Time.timeSinceLevelLoad;
               //remove from obj frm draw
               for (int i = 0; i < PlayerObj.pObj.objFrDraw.Count; i++)
               {
                    // Unity's Vector3 == compares within a small tolerance. Only the first
                    // matching entry is removed.
                    if (CALVILIO_Objects.ThrowObj_Placed_Pos == PlayerObj.pObj.objFrDraw.ElementAt(i).ObjPos)
                    {
                         PlayerObj.pObj.objFrDraw.RemoveAt(i);
                         break;
                    }
               }
               // In mission type 1 with inner item type 1, the thrown object counts as a missed
               // challenge object.
               if (nGameMode == 1 && pMissionData.nMissionType == 1 && pMissionData.nChallengesInnerItemType == 1) {
                    nNoOfChallengeObjHeroMissed++; ;//An Obj thrown away leaving mission incomplete or Thrown by self due to Staturation
			}
		}

     }

     /// <summary>
     /// Starts the Pick animation from different points depending on distance: 1.95–2 sets state 4
     /// only, 1–1.95 plays from 0.25, and 0.2–1 plays from 0.35. At exactly 1, or at 0.2 and below,
     /// no pick starts.
     /// </summary>
     void pickingThrowObjects()
     {
		if (!bThrwObjPicked && !bPickObjSelected)
          {
			if (PlayerObj.pObj.fDistfrmPlyrTo_pickObj <= 2f && PlayerObj.pObj.fDistfrmPlyrTo_pickObj > 1.95f && !bPickObjSelected) {
				CALVILIO_AnimStatesCntrler.nHeroAnimState = 4;
				bPickObjSelected = true;
				dPickobjSelectdTime = Time.time;
			} else if (PlayerObj.pObj.fDistfrmPlyrTo_pickObj <= 1.95f && PlayerObj.pObj.fDistfrmPlyrTo_pickObj > 1f && !bPickObjSelected) {
				CALVILIO_AnimStatesCntrler.nHeroAnimState = 4;
				CALVILIO_AnimStatesCntrler.HeroAnimator.Play ("Pick", 0, 0.25f);
				bPickObjSelected = true;
				dPickobjSelectdTime = Time.time;
			} else if (PlayerObj.pObj.fDistfrmPlyrTo_pickObj < 1f && PlayerObj.pObj.fDistfrmPlyrTo_pickObj > 0.2f && !bPickObjSelected) {
				CALVILIO_AnimStatesCntrler.nHeroAnimState = 4;
				CALVILIO_AnimStatesCntrler.HeroAnimator.Play ("Pick", 0, 0.35f);
				bPickObjSelected = true;
				dPickobjSelectdTime = Time.time;
			}
		}
          // The grab happens when Pick is playing and the object is within 0.05. If no dynamic
          // object matches, the flags are still set and PickedObj_InstanceID keeps its previous
          // value.
          if ( CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("Pick") && (PlayerObj.pObj.fDistfrmPlyrTo_pickObj < 0.05f) && !bThrwObjPicked && bPickObjSelected)
          {
               for (int i = 0; i < CALVILIO_ObjPlacing.dynObjList.Count; i++) {
                    // Both heights are set to 0.1, so only x and z decide the match.
                    Vector3 pos11 = new Vector3 (CALVILIO_ObjPlacing.dynObjList.ElementAt (i).transform.position.x, 0.1f, CALVILIO_ObjPlacing.dynObjList.ElementAt (i).transform.position.z);
                    Vector3 pos22 = new Vector3 (PlayerObj.pObj.ObjListInCurPathOfHero [PlayerObj.pObj.PickObjId].ObjPos.x, 0.1f, PlayerObj.pObj.ObjListInCurPathOfHero [PlayerObj.pObj.PickObjId].ObjPos.z);
                    if (pos11 == pos22 && CALVILIO_ObjPlacing.dynObjList.ElementAt (i).GetComponent<Rigidbody> () == null && PlayerObj.pObj.ObjListInCurPathOfHero [PlayerObj.pObj.PickObjId].objType == 6)//Check to avoid double throwing of Obj
					{
						CALVILIO_Objects.PickedObj_InstanceID = i;
						break;
					}
               }
               bThrwObjPicked = true;
               bPickObjSelected = false;
               bPickdObjCanThrow = false;
               CALVILIO_Objects.ThrowObj_Placed_Pos = PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.PickObjId].ObjPos;
          }else if(PlayerObj.pObj.fDistfrmPlyrTo_pickObj < 0 && !bThrowObjMoving && !bPickObjSelected && CALVILIO_AnimStatesCntrler.nHeroAnimState != 2)   //entered into 6th obj,and stil clicked before 6th!
          {
               for(int i = 0; i < CALVILIO_ObjPlacing.dynObjList.Count; i++)
               {
                    Vector3 pos11 = new Vector3(CALVILIO_ObjPlacing.dynObjList.ElementAt(i).transform.position.x, 0.1f, CALVILIO_ObjPlacing.dynObjList.ElementAt(i).transform.position.z);
                    Vector3 pos22 = new Vector3(PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.PickObjId].ObjPos.x, 0.1f, PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.PickObjId].ObjPos.z);
                    if (pos11 == pos22 && CALVILIO_ObjPlacing.dynObjList.ElementAt(i).GetComponent<Rigidbody>() == null && PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.PickObjId].objType == 6)//Check to avoid double throwing of Obj
                    {
                         CALVILIO_ObjPlacing.dynObjList.ElementAt(i).AddComponent<Rigidbody>();
                         CALVILIO_ObjPlacing.dynObjList.ElementAt(i).AddComponent<CALVILIO_ThrowObjects>();
                         CALVILIO_ThrowObjects pThrw = CALVILIO_ObjPlacing.dynObjList.ElementAt(i).GetComponent<CALVILIO_ThrowObjects>();
                         pThrw.fMovForce = 3.5f;
                         pThrw.dir = Vector3.right;
                         for (int j = 0; j < PlayerObj.pObj.objFrDraw.Count; j++)
                         {
                              Vector3 pos1 = new Vector3(PlayerObj.pObj.objFrDraw.ElementAt(j).ObjPos.x, 0.1f, PlayerObj.pObj.objFrDraw.ElementAt(j).ObjPos.z);
                              if (pos22 == pos1)
                              {
                                   PlayerObj.pObj.objFrDraw.RemoveAt(j);
                                   playSound(10, 1f, false);
                                   break;
                              }
                         }
                         break;
                    }
               }
               bThrowObjMoving = true;
               CALVILIO_AnimStatesCntrler.dThrowObjMovTrueTime = Time.timeSinceLevelLoad;
          }else if (PlayerObj.pObj.fDistfrmPlyrTo_pickObj < 0 && bPickObjSelected && !bThrwObjPicked)           //if picking animation started and distance from player to pick object is negative (player skipped pick object while running) - set back to normal
          {
               bPickObjSelected = false;
               CALVILIO_AnimStatesCntrler.nHeroAnimState = 1;
               CALVILIO_AnimStatesCntrler.HeroAnimator.Play("Running", 0);
          }
     }
}
