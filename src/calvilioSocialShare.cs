/*
 * Share helpers for the game: a screen grab, an Android installed-app test, and share actions that
 * open URLs or, for Instagram, start an Android send intent. Every share method first clears
 * CALVILIO_GameView.bAppNotInstalledAlert. The URL-based ones call their optional callback as soon
 * as Application.OpenURL returns without throwing, so the callback signals only that the URL was
 * handed off.
 */
using System;
using UnityEngine;


public class calvilioSocialShare
{
	public string appInstalledMsg;

	/* Private Static Variables */

	// Import the native functions
	[System.Runtime.InteropServices.DllImport ("__Internal")]	private static extern	bool	_isAppInstalled(string _bundleID);
	/// <summary>
	/// __Internal binds these to native functions linked into the app binary itself.
	/// </summary>
	[System.Runtime.InteropServices.DllImport ("__Internal")]	private static extern	void	_postToInstagram(string message, string imagePath);
	
	
	
	/* Public Functions */
	
	// Screen capture
	public static	Texture2D	scrnCapture()	{
		Texture2D			capture	= new Texture2D(Screen.width, Screen.height);
		// ReadPixels copies from the active render target into the texture; Apply uploads the
		// pixels so the texture is usable.
		capture.ReadPixels(new Rect(0,0, Screen.width, Screen.height),0,0);
		capture.Apply();

		return capture;
	}
	
	// Return "true" if the app has been installed
	public bool isAppInstalled(string bundleID)
	{
		bool			returnVal	= false;

		Debug.Log ((Application.platform) + " : " + bundleID );
		// Asks the current activity's PackageManager for the package's launch intent; a null
		// intent or a caught exception both yield false.
		AndroidJavaClass uc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = uc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject mPackageMgr = currentActivity.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject mLaunchIntent = null;
		try {
			mLaunchIntent = mPackageMgr.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
		} catch (System.Exception e) {
			Debug.Log ("isAppInstal excep : "+e.Message);
		}
		if (mLaunchIntent == null) { 
			returnVal = false;
		} else {
			returnVal = true;
		}
		
		// Return
		return returnVal;
	}
	
	
	
	
	
	public void shareToTwitter(string _title, string _description, string _gameLink, Action shareTwitterSucess = null)
	{
		CALVILIO_GameView.bAppNotInstalledAlert = false;

		try {

		Application.OpenURL("https://twitter.com/");
		if(shareTwitterSucess != null)
		{
				shareTwitterSucess();
		}
		}
		catch (Exception e) {

			Debug.Log ("shareToTwitter exp : " + e);
		}
	}

	public void shareToWhatsApp(string _title, string _description, string _gameLink, Action shareWhatsAppSucess = null)
	{
		CALVILIO_GameView.bAppNotInstalledAlert = false;

			string bundleID = "com.whatsapp";

			bool isAppInstall = isAppInstalled (bundleID);

			if (isAppInstall) {

				try {
				// EscapeURL turns spaces into '+', so '+' is swapped for %20: 'Hi there' becomes
				// 'Hi+there' and then 'Hi%20there'.
				Application.OpenURL ("whatsapp://send?text=" + WWW.EscapeURL (_title + "\n" + _description + "\n" + _gameLink).Replace ("+", "%20"));

					if(shareWhatsAppSucess != null)
					{
						shareWhatsAppSucess();
					}
				} catch (Exception e) {
					Debug.Log ("shareToWhatsApp exp : " + e);

			}
		} else {

				// When WhatsApp is missing, a toast with CALVILIO_Constants.WhatsAppNotInstall is
				// shown and the callback is not run.
				appInstalledMsg = CALVILIO_Constants.WhatsAppNotInstall;
				CALVILIO_GameView.Start_Toast (appInstalledMsg);

			}
	}

		public void shareToInstagram (string _description, string _imgPath, Action shareInstaSucess = null)
		{
			CALVILIO_GameView.bAppNotInstalledAlert = false;
			
			AndroidJavaClass aj = new AndroidJavaClass("android.content.Intent"); 
			AndroidJavaObject jo = new AndroidJavaObject("android.content.Intent"); 
			
			AndroidJavaClass uc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = uc.GetStatic<AndroidJavaObject>("currentActivity"); 
			
			AndroidJavaObject mPackageMgr = currentActivity.Call<AndroidJavaObject>("getPackageManager"); 
			// Starts from Instagram's launch intent, which already targets its package, then turns
			// it into an ACTION_SEND of an image.
			jo = mPackageMgr.Call<AndroidJavaObject>("getLaunchIntentForPackage","com.instagram.android");		
			
			
			AndroidJavaClass fileObj  = new AndroidJavaClass("android.net.Uri");
			
			string destination = Application.persistentDataPath+"Images/UI/Life.png"; 
			AndroidJavaObject fileUri = fileObj.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
			Debug.Log ("Destination = "+destination);

			// Intent setters return the Intent, hence Call<AndroidJavaObject>; the results are
			// discarded because the Java object behind jo is changed in place.
			jo.Call<AndroidJavaObject>("setType","image/*"); 
			jo.Call<AndroidJavaObject>("putExtra",aj.GetStatic<string>("EXTRA_STREAM"),fileUri); 

			jo.Call<AndroidJavaObject>("setAction", aj.GetStatic<string>("ACTION_SEND")); 
			
			currentActivity.Call("startActivity", jo); 
			
			
		}
		

		

	
	public void shareToMail(string _email, string _subject, string _body, Action shareMailSucess = null)
	{
		CALVILIO_GameView.bAppNotInstalledAlert = false;

		try {

		// Subject and body get the same '+' to %20 swap as the WhatsApp text.
		Application.OpenURL("mailto:"+_email+"?subject="+WWW.EscapeURL(_subject).Replace("+","%20")+"&body="+WWW.EscapeURL(_body).Replace("+","%20"));

			if(shareMailSucess != null)
			{
				shareMailSucess();
			}
		}
		catch (Exception e) {

			Debug.Log ("shareToMail exp : " + e);
		}
	}

	public void shareToMessage(string _num, string _message, Action shareSMSSucess = null)
	{
		CALVILIO_GameView.bAppNotInstalledAlert = false;
		
		try {
		// The sms: URI carries only the body, escaped the same way.
		Application.OpenURL(string.Format("sms:?&body={0}", WWW.EscapeURL(_message).Replace("+","%20")));

			if(shareSMSSucess != null)
			{
				shareSMSSucess();
			}
		}
		catch (Exception e) {

			Debug.Log ("shareToMessage exp : " + e);
		}
	}
	

	public void shareToGooglePluse(string _title, string _description, string _gameLink)
	{
	}







}
