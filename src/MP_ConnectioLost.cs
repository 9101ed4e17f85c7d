/*
 * Shows the connection-lost alert. Awake caches the alert's labels and its Animation, and OnEnable
 * fills the labels from CALVILIO_Constants and slides the alert in. Quit, from the button or from
 * Escape in Update, plays the slide-out animation and deactivates the object one second later
 * through CloseAlertAfterTime.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class MP_ConnectioLost : MonoBehaviour
{
	private GameObject MasterObj;
	
	private Text Title;
	private Text Title1;
	private Text OkTxt;

	/// <summary>
	/// Static because isAnimFinished is static, so every instance shares one Animation and the
	/// instance that ran Awake last owns it.
	/// </summary>
	private static Animation AlertAnim;
	
	void Awake()
	{
		MasterObj = transform.Find("MasterObj").gameObject;
		
		Title 	= MasterObj.transform.Find("Heading1").GetComponent<Text>();
		Title1 = MasterObj.transform.Find("Heading3").GetComponent<Text>();
		OkTxt	= MasterObj.transform.Find("Button").transform.Find("Text").GetComponent<Text>();
		AlertAnim = MasterObj.GetComponent<Animation>();
	}
	
	void OnDisable()
	{
	}
	
	void OnEnable()
	{
		Title.text 		= CALVILIO_Constants.ConnectionLost;
		Title1.text = CALVILIO_Constants.CheckConnection;
		OkTxt.text		= CALVILIO_Constants.OK;
		if(isAnimFinished())
			AlertAnim.Play("AlertAppearFromLeft");
	}
	
	
	/*==================MSG HANDLERS=========================*/
	public void Quit(bool sound = true)
	{
		// Ignores Quit while an animation is still running, so a second press cannot restart the
		// slide-out halfway.
		if(AlertAnim!=null && AlertAnim.isPlaying)
			return;
		
		if(sound)
		{
			CALVILIO_GameView.pHero.playSound(6, 1.0f, false);
		}
		AlertAnim.Play("AlertDisappearToRight");
		
		// The one-second delay lets the slide-out finish before deactivation; Invoke finds the
		// method by this exact name.
		Invoke("CloseAlertAfterTime", 1.0f);
	}	
	
	public void CloseAlertAfterTime()
	{
		gameObject.SetActive(false);
	}
	
	public static bool isAnimFinished()
	{
		if(AlertAnim.isPlaying)
			return false;
		return true;
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape) && isAnimFinished())
		{
			Quit(false);
		}
	}
}
