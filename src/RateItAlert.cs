/*
 * Drives a rating popup with three panels: a five-star picker, a rate-now prompt and a feedback
 * form. The shared index pRateit.nRateAlertWindow picks the panel (0 picker, 1 rate-now, 2
 * feedback, 3 close); GiveStar sets it and StarSelected reads it after a delay. Awake caches
 * labels by hierarchy path, OnEnable refills them and clears the stars, and OnDisable resets the
 * index so the next opening starts at the picker.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;



public class RateItAlert : MonoBehaviour{

	GameObject RateItNow;
	GameObject AskRateitBg;
	GameObject FeedBackView;

	Text RateYourExp ;
	Text ThanksForFeedBack;
	Text LikeSC;
	Text ThanksForPlayTxt;
	Text WeAppreciateTxt;
	Text RateItTxt;
	Text SendFeedBack;
	Text To;
	Text Support;
	Text Subject;
	Text SC_FeedBack;
	Text Message;
	Text PlaceTxt;
	Text InputTxt;
	Text SendTxt;

	
	/// <summary>
	/// Every lookup uses an exact child name, so a renamed prefab object makes Find return null and
	/// the following .gameObject throws.
	/// </summary>
	void Awake()  {
		AskRateitBg  = transform.Find("AskRateItBg").gameObject;
		RateYourExp =  AskRateitBg.transform.Find("RateYourExp").gameObject.GetComponent<Text> ();
		ThanksForFeedBack =  AskRateitBg.transform.Find("ThanksForFeedback").gameObject.GetComponent<Text> ();

		RateItNow  = transform.Find("RateItNow").gameObject;
		LikeSC =  RateItNow.transform.Find("LikeSC").gameObject.GetComponent<Text> ();
		ThanksForPlayTxt =  RateItNow.transform.Find("ThanksForPlayTxt").gameObject.GetComponent<Text> ();
		WeAppreciateTxt =  RateItNow.transform.Find("WeAppreciateTxt").gameObject.GetComponent<Text> ();
		RateItTxt =  RateItNow.transform.Find("RateBtn").transform.Find("RateItTxt").gameObject.GetComponent<Text> ();

		 FeedBackView  = transform.Find("FeedBackView").gameObject;
		SendFeedBack =  FeedBackView.transform.Find("SendFeedBack").gameObject.GetComponent<Text> ();
		To =  FeedBackView.transform.Find("To").gameObject.GetComponent<Text> ();
		Support =  FeedBackView.transform.Find("Support@").gameObject.GetComponent<Text> ();
		Subject =  FeedBackView.transform.Find("Subject").gameObject.GetComponent<Text> ();
		SC_FeedBack =  FeedBackView.transform.Find("SC_Feedback").gameObject.GetComponent<Text> ();
		Message =  FeedBackView.transform.Find("Message").gameObject.GetComponent<Text> ();
		PlaceTxt =  FeedBackView.transform.Find("InputField").transform.Find("Placeholder").gameObject.GetComponent<Text> ();
		InputTxt =  FeedBackView.transform.Find("InputField").transform.Find("InputTxt").gameObject.GetComponent<Text> ();
		SendTxt =  FeedBackView.transform.Find("SendBtn").transform.Find("SendTxt").gameObject.GetComponent<Text> ();
	}



	/// <summary>
	/// The star highlights G1 to G5 are cleared before StarSelected picks the panel, so a reopened
	/// popup starts with no stars lit.
	/// </summary>
	void OnEnable()
	{
		RateYourExp.text=CALVILIO_Constants.RateYourExp;
		ThanksForFeedBack.text="Thanks for your Feedback";
		ThanksForFeedBack.enabled = false;
		LikeSC.text=CALVILIO_Constants.Like+" Street Chaser?";
		ThanksForPlayTxt.text=CALVILIO_Constants.ThanksForPlaying + " Street Chaser, " + CALVILIO_Constants.MomentToRateUs;
			
		WeAppreciateTxt.text= CALVILIO_Constants.AppreciateYourReviews + CALVILIO_Constants.ImprovingThisGame;
		RateItTxt.text= CALVILIO_Constants.RateIt;
		SendFeedBack.text= CALVILIO_Constants.Send+" "+CALVILIO_Constants.Feedback;
		To.text= CALVILIO_Constants.To;
		Support.text=": support@gamestudio.example";
		Subject.text= CALVILIO_Constants.Subject;
		SC_FeedBack.text= ": Street Chaser "+CALVILIO_Constants.Feedback;
		Message.text= CALVILIO_Constants.Message;
		PlaceTxt.text= CALVILIO_Constants.ProvideReason;
		InputTxt.text= CALVILIO_Constants.RateYourExp;
		SendTxt.text= CALVILIO_Constants.Send;
		
		AskRateitBg.transform.Find ("G1").gameObject.SetActive (false);
		AskRateitBg.transform.Find ("G2").gameObject.SetActive (false);
		AskRateitBg.transform.Find ("G3").gameObject.SetActive (false);
		AskRateitBg.transform.Find ("G4").gameObject.SetActive (false);
		AskRateitBg.transform.Find ("G5").gameObject.SetActive (false);
		StarSelected ();
	}
	/// <summary>
	/// Runs on every hide, including StarSelected case 3 and closeEvent. It shows the picker again,
	/// sets the index to 0 and cancels a pending StarSelected so no delayed switch fires after
	/// closing.
	/// </summary>
	void OnDisable()
	{
		if (CALVILIO_GameView.pRateit == null)
			return;
		CALVILIO_GameView.pRateit.bShowRateItAlert = false;
		AskRateitBg.SetActive (true);
		RateItNow.SetActive (false);
		FeedBackView.SetActive (false);
		CALVILIO_GameView.pRateit.nRateAlertWindow = 0;
		CancelInvoke ();
	}
	/// <summary>
	/// Indices 0 to 2 show exactly one panel. Index 3 hides them all and deactivates the popup,
	/// which runs OnDisable and resets the index to 0. Any other index changes nothing.
	/// </summary>
	void StarSelected()
	{
		if (CALVILIO_GameView.pRateit == null)
			return;
		switch (CALVILIO_GameView.pRateit.nRateAlertWindow)
		{
		case 0:
			AskRateitBg.SetActive (true);
			RateItNow.SetActive (false);
			FeedBackView.SetActive (false);
			break;
		case 1:
			AskRateitBg.SetActive (false);
			RateItNow.SetActive (true);
			FeedBackView.SetActive (false);
			break;
		case 2:
			AskRateitBg.SetActive (false);
			RateItNow.SetActive (false);
			FeedBackView.SetActive (true);
			break;
		case 3:
			AskRateitBg.SetActive (false);
			RateItNow.SetActive (false);
			FeedBackView.SetActive (false);
			this.gameObject.SetActive (false);
			break;
		}
	}
	/// <summary>
	/// The selected button's GameObject name is parsed as the star value, so star buttons must be
	/// named 1 to 5, and a non-numeric name makes int.Parse throw. Ratings 1 to 3 open feedback
	/// after 2 seconds, 4 shows thanks and closes after 2 seconds, and 5 rates at once and closes
	/// after 1 second.
	/// </summary>
	public void GiveStar()
	{
		CALVILIO_GameView.pHero.playSound (6, 1.0f, false);
		int nStarVal=0;
		nStarVal = int.Parse (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
		// Tapping a star that is already lit trims the higher ones. For example, with three stars
		// lit, tapping star 1 finds G1 active, turns G2 to G5 off and leaves one star.
		if (nStarVal == 1)
		{
			if (AskRateitBg.transform.Find ("G1").gameObject.activeInHierarchy) {
				AskRateitBg.transform.Find ("G2").gameObject.SetActive (false);
				AskRateitBg.transform.Find ("G3").gameObject.SetActive (false);
				AskRateitBg.transform.Find ("G4").gameObject.SetActive (false);
				AskRateitBg.transform.Find ("G5").gameObject.SetActive (false);
			}
			else
				AskRateitBg.transform.Find ("G1").gameObject.SetActive (true);

			// Index 2 makes the delayed StarSelected show the feedback form. Subject and recipient
			// go onto pRateit next to the body that SendBtn fills later.
			CALVILIO_GameView.pRateit.nRateAlertWindow = 2;
			CALVILIO_GameView.pRateit.subjTxt = "Street Chaser feedback 1 Stars";
			CALVILIO_GameView.pRateit.toSupportMail = "support@gamestudio.example";
			CALVILIO_GameView.pRateit.nGivenStarCount = 1;
          
		}
		if (nStarVal == 2)
		{
			if (AskRateitBg.transform.Find ("G2").gameObject.activeInHierarchy) 
			{
				AskRateitBg.transform.Find ("G3").gameObject.SetActive (false);
				AskRateitBg.transform.Find ("G4").gameObject.SetActive (false);
				AskRateitBg.transform.Find ("G5").gameObject.SetActive (false);
			}
			else
			{
				AskRateitBg.transform.Find ("G1").gameObject.SetActive (true);
				AskRateitBg.transform.Find ("G2").gameObject.SetActive (true);
			}
			CALVILIO_GameView.pRateit.nRateAlertWindow = 2;
			CALVILIO_GameView.pRateit.subjTxt = "Street Chaser feedback 2 Stars";
			CALVILIO_GameView.pRateit.toSupportMail = "support@gamestudio.example";

		}
		if (nStarVal == 3)
		{
			if (AskRateitBg.transform.Find ("G3").gameObject.activeInHierarchy)
			{
				AskRateitBg.transform.Find ("G4").gameObject.SetActive (false);
				AskRateitBg.transform.Find ("G5").gameObject.SetActive (false);
			}
			else 
			{
				AskRateitBg.transform.Find ("G1").gameObject.SetActive (true);
				AskRateitBg.transform.Find ("G2").gameObject.SetActive (true);
				AskRateitBg.transform.Find ("G3").gameObject.SetActive (true);
			}
			CALVILIO_GameView.pRateit.nRateAlertWindow = 2;
			CALVILIO_GameView.pRateit.subjTxt = "Street Chaser feedback 3 Stars";
			CALVILIO_GameView.pRateit.toSupportMail = "support@gamestudio.example";
		}
		if (nStarVal == 4)
		{
			if (AskRateitBg.transform.Find ("G4").gameObject.activeInHierarchy)
			{
				AskRateitBg.transform.Find ("G5").gameObject.SetActive (false);
			}
			else 
			{
				AskRateitBg.transform.Find ("G1").gameObject.SetActive (true);
				AskRateitBg.transform.Find ("G2").gameObject.SetActive (true);
				AskRateitBg.transform.Find ("G3").gameObject.SetActive (true);
				AskRateitBg.transform.Find ("G4").gameObject.SetActive (true);
			}
			ThanksForFeedBack.enabled = true;

			// Index 3 makes the delayed StarSelected hide the popup. No mail fields are set for
			// four stars.
			CALVILIO_GameView.pRateit.nRateAlertWindow = 3;
			CALVILIO_GameView.pHero.post_Analytics_RateIt("star_4");

		}
		if(nStarVal == 5)
		{
			AskRateitBg.transform.Find ("G1").gameObject.SetActive (true);
			AskRateitBg.transform.Find ("G2").gameObject.SetActive (true);
			AskRateitBg.transform.Find ("G3").gameObject.SetActive (true);
			AskRateitBg.transform.Find ("G4").gameObject.SetActive (true);
			AskRateitBg.transform.Find ("G5").gameObject.SetActive (true);

			CALVILIO_GameView.pRateit.nRateAlertWindow = 3;
			CALVILIO_GameView.pRateit.RateitNow ();
			CALVILIO_GameView.pRateit.setRateitFinished ();

			// A pending switch is cancelled first, so repeated taps leave one StarSelected timed
			// from the latest tap.
			if (IsInvoking ("StarSelected"))
				CancelInvoke ("StarSelected");
			Invoke ("StarSelected", 1);
			return;
		}
		if (IsInvoking ("StarSelected"))
			CancelInvoke ("StarSelected");
		Invoke ("StarSelected", 2);

	}
	/// <summary>
	/// bShowRateItAlert is cleared before hiding, and OnDisable then resets the panels.
	/// </summary>
	public void closeEvent()
	{
		CALVILIO_GameView.pRateit.bShowRateItAlert = false;
		CALVILIO_GameView.pHero.playSound (6, 1.0f, false);
		this.gameObject.SetActive (false);
	}
	/// <summary>
	/// The body is read from the InputField's InputTxt label when Send is pressed, then sendMail
	/// and setRateitFinished run.
	/// </summary>
	public void SendBtn()
	{
		CALVILIO_GameView.pRateit.bodyTxt = FeedBackView.transform.Find("InputField").transform.Find("InputTxt").gameObject.GetComponent<Text> ().text;
		CALVILIO_GameView.pHero.playSound (6, 1.0f, false);
		CALVILIO_GameView.pRateit.sendMail ();
		CALVILIO_GameView.pRateit.setRateitFinished ();
	}
	public void RateBtn()
	{
		CALVILIO_GameView.pHero.playSound (6, 1.0f, false);
		CALVILIO_GameView.pRateit.RateitNow ();
		CALVILIO_GameView.pRateit.setRateitFinished ();
	}
	void Update () 
	{
	}
}
