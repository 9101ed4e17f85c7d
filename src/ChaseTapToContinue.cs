/*
 * Sets a child Text to the tap prompt on enable; tapping plays a sound, hides this panel, switches
 * screen mode and sets the hero's level-up flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChaseTapToContinue : MonoBehaviour
{
	private void Awake()
	{
		TapToContinue = ((Component)base.transform.Find("TapToContinue")).GetComponent<Text>();
	}

	private void OnEnable()
	{
		TapToContinue.text = CALVILIO_Constants.Tap;
	}

	public void HS_TapToContinue()
	{
		CALVILIO_GameView.pHero.playSound(6, 1f, false);
		base.gameObject.SetActive(false);
		CALVILIO_GameView.setScreenMode(20);
		CALVILIO_GameView.pHero.bLevelUpButtonPressed = true;
	}

	private Text TapToContinue;
}
