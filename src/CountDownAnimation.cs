/*
 * Plays a 3-2-1 countdown over three seconds when enabled, but only if the hero exists and can use
 * a key or resume; otherwise nothing is scheduled.
 */
using UnityEngine;

public class CountDownAnimation : MonoBehaviour
{
	private void OnEnable()
	{
		if (CALVILIO_GameView.pHero != null && (CALVILIO_GameView.pHero.bUseKey || CALVILIO_GameView.pHero.bCanResume))
		{
			// Steps fire by name at 0, 1, 2 and 3 seconds, each showing one shared count object
			// and hiding the others.
			base.Invoke("showThree", 0f);
			base.Invoke("showTwo", 1f);
			base.Invoke("showOne", 2f);
			base.Invoke("hideAllCanvasTemp", 3f);
		}
	}

	private void showOne()
	{
		CALVILIO_GameView.count1.SetActive(true);
		CALVILIO_GameView.count2.SetActive(false);
		CALVILIO_GameView.count3.SetActive(false);
	}

	private void showTwo()
	{
		CALVILIO_GameView.count1.SetActive(false);
		CALVILIO_GameView.count2.SetActive(true);
		CALVILIO_GameView.count3.SetActive(false);
	}

	private void showThree()
	{
		CALVILIO_GameView.count1.SetActive(false);
		CALVILIO_GameView.count2.SetActive(false);
		CALVILIO_GameView.count3.SetActive(true);
	}

	private void hideAllCanvasTemp()
	{
		CALVILIO_GameView.count3.SetActive(false);
		CALVILIO_GameView.count2.SetActive(false);
		CALVILIO_GameView.count1.SetActive(false);
		// Deactivating the panel lets the next enable rerun OnEnable and restart the countdown.
		base.gameObject.SetActive(false);
		CALVILIO_GameView.pHero.countDownChange();
	}
}
