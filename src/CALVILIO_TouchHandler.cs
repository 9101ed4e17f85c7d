/*
 * Converts touches and arrow or space keys into one queued action per gesture for CALVILIO_Hero.
 * The start and latest positions persist in fields across frames, so a swipe begun earlier is
 * judged in a later Moved frame. A swipe fires once it is longer than
 * CALVILIO_Hero.nPixelFrTouchCalc, and a short single tap fires on release.
 */
using System;
using UnityEngine;

public class CALVILIO_TouchHandler
{
	//To Store the InitialTouchposition.
	public Vector3 fstTchPos;
	//To Find the Final touchlocation.
	public Vector3 lstTchPos;

	public int nUserAction;

	/// <summary>
	/// Set once the swipe is queued, it blocks further Moved frames of that touch until the next
	/// Began.
	/// </summary>
	bool bTouchStateCheck;

	public float touchSpeed;

	public CALVILIO_TouchHandler ()
	{
		
	}
	
	/// <summary>
	/// Turns this frame's touches and keys into action codes on CALVILIO_Hero.userInputQueue: 1 left, 2
	/// right, 3 up, 4 down, 5 tap.
	/// </summary>
	public void TouchProcessingArea ()
	{  

		//wait until suer input completed..
		if (CALVILIO_Hero.userInputQueue.Count >= 1) {
			// While any action is still queued, all touches and keys of this call are ignored, not
			// buffered.
			return;
		}

		//Map the swipe direction or tap of each touch to a user action.
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began) { 
				
				fstTchPos = (Vector3)touch.position;
				lstTchPos = (Vector3)touch.position;
				bTouchStateCheck = false;

			} 
			
			if (touch.phase == TouchPhase.Moved && !bTouchStateCheck) {  

				float directionInc;

				lstTchPos = (Vector3)touch.position;

				directionInc = angleBtwTwoPts (fstTchPos.x, fstTchPos.y , lstTchPos.x , lstTchPos.y);

				float scalDis = Vector2.Distance (new Vector2 (fstTchPos.x, fstTchPos.y) , new Vector2 (lstTchPos.x , lstTchPos.y));

				if (scalDis > CALVILIO_Hero.nPixelFrTouchCalc) {
				
					// Heading bands run counterclockwise from +x with y up: 0–45 and 315–360 right
					// (2), 45–135 up (3), 135–225 left (1), 225–315 down (4).
					if (directionInc >= 0f && directionInc <= 45f) {
						
						CALVILIO_Hero.userInputQueue.Enqueue(2);
						
					} else if (directionInc > 45f && directionInc <= 135f) {
						
						CALVILIO_Hero.userInputQueue.Enqueue(3);
						
					} else if (directionInc > 135f && directionInc <= 225f) {
						
						CALVILIO_Hero.userInputQueue.Enqueue(1);
						
					} else if (directionInc > 225f && directionInc <= 315f) {
						
						CALVILIO_Hero.userInputQueue.Enqueue(4);
						CALVILIO_AnimStatesCntrler.bAnimstrtNorTime = false;
						
					} else if (directionInc > 315f && directionInc <= 360f) {
						
						CALVILIO_Hero.userInputQueue.Enqueue(2);
						CALVILIO_AnimStatesCntrler.bAnimstrtNorTime = false;
					}

					bTouchStateCheck = true;

					//Swipes speed per second..
					touchSpeed = touch.deltaPosition.magnitude / touch.deltaTime;
					
				}


			}
			
			if (touch.phase == TouchPhase.Ended) {
				
				lstTchPos = (Vector3)touch.position;  
				
				float scalDis = Vector2.Distance (new Vector2 (fstTchPos.x, fstTchPos.y) , new Vector2 (lstTchPos.x , lstTchPos.y));

				// A tap needs tapCount 1, a release within the swipe threshold of its start, and a
				// y above CALVILIO_UIcommonFunc.ScaleY(45f), with y measured from the screen
				// bottom.
				if (touch.tapCount == 1 && scalDis < CALVILIO_Hero.nPixelFrTouchCalc) {

					if(touch.position.y > CALVILIO_UIcommonFunc.ScaleY (45f)){

					CALVILIO_Hero.userInputQueue.Enqueue(5);
					}

				}
			}
		}

		//Using for Testing in Editor
		if (Input.GetKeyUp(KeyCode.LeftArrow)) {
			
			// The else-if chain queues at most one key action per call.
			CALVILIO_Hero.userInputQueue.Enqueue(1);
			
		} else if (Input.GetKeyUp(KeyCode.RightArrow)) {
			
			CALVILIO_Hero.userInputQueue.Enqueue(2);
			
		} else if (Input.GetKeyUp (KeyCode.UpArrow)) {
			
			CALVILIO_Hero.userInputQueue.Enqueue(3);
			CALVILIO_AnimStatesCntrler.bAnimstrtNorTime = false;
			
			//For android cause until reach 3sec difficult to identify touch up arrow
			touchSpeed = 500f;
			
		} else if (Input.GetKeyUp(KeyCode.DownArrow)) {
			
			CALVILIO_Hero.userInputQueue.Enqueue(4);
			CALVILIO_AnimStatesCntrler.bAnimstrtNorTime = false;
			
		} else if (Input.GetKeyUp (KeyCode.Space)) {
			
			CALVILIO_Hero.userInputQueue.Enqueue(5);
			
		}
	}
	
	public float angleBtwTwoPts (float cenx , float ceny, float ptx , float pty) {
		
		// Returns -1 for identical points, else degrees in [0, 360); axis-aligned moves return
		// early, which also keeps the slope below from dividing by zero.
		if (cenx == ptx && ceny == pty)
			return -1f;
		
		if (cenx == ptx && ceny != pty) {
			if (ceny - pty > 0)
				return 270f;
			else
				return 90f;
		}
		
		if (ceny == pty && cenx != ptx) {
			if (cenx - ptx > 0)
				return 180f;
			else
				return 0f;
		}
		
		int nFlag = 0;
		
		if (cenx - ptx > 0) {
			if (ceny - pty > 0) {
				nFlag = 2;
			} else {
				nFlag = 3;
			}
		} else {
			if (ceny - pty > 0) {
				nFlag = 1;
			} else {
				nFlag = 4;
			}
		}
		
		float m, angle;
		
		m = (ceny - pty) / (cenx - ptx);
		angle = (float)Math.Atan(m); 
		
		angle = (float)(180 / Math.PI)*angle;
		
		// Atan spans only -90..90, so the quadrant shifts it: (100,100) to (50,150) gives flag 3,
		// m = -1 and -45 degrees, then 90 + (90 - 45) = 135, which is read as up.
		if (nFlag == 1) {
			angle = 270 + (90 + angle);
		}
		
		if (nFlag == 2) {
			angle = 180 + angle;
		}
		if (nFlag == 3) {
			angle = 90 + (90 + angle);
		}
		
		return angle;
	} 
}
