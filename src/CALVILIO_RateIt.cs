/*
 * Decides when to show the rate-the-app prompt and handles its buttons. The constructor restores
 * the last shown time, show count and finished flag through CALVILIO_Preference.
 * canShowRateItAlert, called with a mission index, shows the prompt through OnShowEvent, which
 * records the time and count before InitAskRateit opens the canvas. Once setRateitFinished stores
 * the finished flag, neither the automatic nor the forced path shows the prompt again.
 */
using System;
using UnityEngine;

public class CALVILIO_RateIt
{
	/// <summary>
	/// Cap on automatic showings; canShowRateItAlert stops once nRateItShownCount reaches it.
	/// </summary>
	private const int nTotRateItAlertCount = 7;


	private const string iosRateAppID = "";
	private const string androidRateAppID = "YOUR_ANDROID_APP_ID";

	private bool bEnableStars = false;

	public static int nRateItFinished = 0;

	public bool bShowRateItAlert = false;

	private float lastRateItShowTime = 0;
	public int nRateItShownCount = 0;
	public int nRateAlertWindow = 0;

	public string gameName;
	public string rateitTxt;
	public string ratenowTitle;
	public string ratenowTxt;

	public string toSupportMail;

	public string subjTxt;
	public string bodyTxt;
	public string defaultBodyText;
	private bool bDefaultBodytxtEnabled = false;

	private bool bThankFeedBack = false;
	private bool bThankFeedback_Close = false;

	private float fThankFeedback_StrtTime;

	string PREF_RateIt_Finished = "juairunvm4tnbjaseb";
	string PREF_LastShownTime = "vukodhvo84t94ubf";
	string PREF_ShownCount = "gre9jg0asndkmokpo9jgr";

	string PREF_On10thMissionFirstTime = "sdnfjcbpiw7ef737rjngl";
	string PREF_On6thMissionFirstTime = "nbmhkjyitiiriiiiiiiqqqq";

	public int nGivenStarCount = 3;

	int starWaitingTime = 1;

	/// <summary>
	/// The epoch for the stored float seconds; keeping it recent keeps
	/// the value small enough for float precision.
	/// </summary>
	DateTime Aug1st2017 = new DateTime(2017, 8, 1, 0,0,0,DateTimeKind.Utc);

	public CALVILIO_RateIt ()
	{
		gameName = "Run And Catch 'Em";
		
		subjTxt = gameName + " feedback ";
		
		toSupportMail = "support@studio.example";
		
		bEnableStars = false;
		
		bShowRateItAlert = false;
		
		lastRateItShowTime = CALVILIO_Preference.getInstance()._Get(PREF_LastShownTime, 0f);
		nRateItShownCount = CALVILIO_Preference.getInstance()._Get(PREF_ShownCount, 0);
		nRateItFinished = CALVILIO_Preference.getInstance()._Get(PREF_RateIt_Finished, 0);
		
		// Seeds the one-time mission flags with 0 so each first-time prompt can fire once.
		if(!CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(PREF_On10thMissionFirstTime))
		{
			CALVILIO_Preference.getInstance()._Set(PREF_On10thMissionFirstTime,0);
		}

		if (!CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(PREF_On6thMissionFirstTime))
		{
			CALVILIO_Preference.getInstance()._Set(PREF_On6thMissionFirstTime, 0);
		}
	}

	#region mainfunc

	/// <summary>
	/// Seconds since the epoch field, as a float; this is the value stored as the last shown time.
	/// </summary>
	float currentTimeInSeconds()
	{
		double seconds = (DateTime.UtcNow - Aug1st2017).TotalSeconds;
		
		return (float)(seconds);
	}
	
	/// <summary>
	/// Missions 6 and 10 each show the prompt once, on their first time, with no wait. Otherwise,
	/// after at least one showing, it waits 2 days while there have been fewer than 4 showings and
	/// 7 days after that; 2 days is 172800 seconds. With no showing yet and any other mission
	/// index, nothing happens.
	/// </summary>
	public void canShowRateItAlert(int missionIDx)
	{
		if (nRateItShownCount < nTotRateItAlertCount && nRateItFinished == 0)
		{
			if (missionIDx == 6 && CALVILIO_Preference.getInstance()._Get(PREF_On6thMissionFirstTime, 0) == 0)
			{
				OnShowEvent();
				
				CALVILIO_Preference.getInstance()._Set(PREF_On6thMissionFirstTime, 1);
			}
			else if (missionIDx == 10 && CALVILIO_Preference.getInstance()._Get(PREF_On10thMissionFirstTime, 0) == 0)
			{
				OnShowEvent();
				
				CALVILIO_Preference.getInstance()._Set(PREF_On10thMissionFirstTime, 1);
			}
			else if (nRateItShownCount > 0)
			{
				float days;

				if (nRateItShownCount < 4) days = 2;
				else days = 7;

				if ((long)(currentTimeInSeconds() - lastRateItShowTime) >= (days * 24f * 60f * 60f))
				{
					OnShowEvent();
				}
			}
		}
	}
	
	public void OnShowEvent()
	{
		lastRateItShowTime = currentTimeInSeconds();
		
		CALVILIO_Preference.getInstance()._Set(PREF_LastShownTime,lastRateItShowTime);
		
		nRateItShownCount++;
		
		CALVILIO_Preference.getInstance()._Set(PREF_ShownCount,nRateItShownCount);
		
		InitAskRateit();
	}

	/// <summary>
	/// Skips the count, time and cap checks and honours only the finished flag, and it does not
	/// count towards the seven automatic showings.
	/// </summary>
	public void ForceShowRateitAlert()
	{
		if (nRateItFinished == 0)
		{
			InitAskRateit();
		}
	}
	#endregion
	#region main logic

	void InitAskRateit()
	{
		bShowRateItAlert = true;
		
		// The window is 0 when the prompt opens; setRateitFinished sets it to 3.
		nRateAlertWindow = 0;
		
		CALVILIO_GameView.RateItAlertCanvas.SetActive(true);

		CALVILIO_GameView.pHero.post_Analytics_Popup("RateIt");

		CALVILIO_GameView.pHero.post_Analytics_RateIt("AskRateIt");
	}
	

	/// <summary>
	/// Saves the finished flag so later sessions load it in the constructor and stop all prompts.
	/// </summary>
	public void setRateitFinished()
	{
		nRateItFinished = 1;
		
		CALVILIO_Preference.getInstance()._Set(PREF_RateIt_Finished, nRateItFinished);
		
		nRateAlertWindow = 3;
		
		bShowRateItAlert = false;
		
		bThankFeedBack = false;
	}


	public void RateitNow()
	{
		CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;

		Application.OpenURL("market://details?id=YOUR_ANDROID_APP_ID");

		CALVILIO_GameView.pHero.post_Analytics_RateIt("PlayStore");
	}
  
	public void sendMail()
	{
		CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;

		string email = WWW.EscapeURL(toSupportMail);
		
		string subject = WWW.EscapeURL(subjTxt).Replace("+", "%20");

		string body = WWW.EscapeURL(bodyTxt).Replace("+", "%20");
		
		Debug.Log("body txt = " + bodyTxt);
		
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);

		CALVILIO_GameView.pHero.post_Analytics_RateIt("FeedBackMail");
	}
	
	#endregion

}
