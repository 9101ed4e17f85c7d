/*
 * Wraps a WebViewObject component on its own GameObject, placing it with margins given in a
 * 320×480 reference layout and scaled to the real screen. setWebViewMargins stores those margins
 * and also lays out a title bar and close button, so it should run before LoadUrl, which applies
 * the stored values (0 if never set). LoadUrl is an IEnumerator and must be run as a coroutine so
 * its WWW reads can yield.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class webView
{
		Rect rectTitlePos, rectCloseBtn;

		public WebViewObject webViewObject;

		private GUIText status;

		public webView (CALVILIO_Textures _txtTitle = null, string _textureKey = null)
		{

				webViewObject = (new GameObject ("WebViewObject")).AddComponent<WebViewObject> ();
		}

		public void OnClose ()
		{

				webViewObject.SetVisibility (false);
				// Destroy removes only the component, not its GameObject; once destroyed, Unity's
				// == null holds, so LoadUrl and androidInstalledApps build a new one.
				UnityEngine.Object.Destroy (webViewObject);
		}

		public void setWebViewMargins (int _left = 25, int _top = 50, int _right = 25, int _bottom = 20)
		{

				webViewLeft = _left;
				webViewTop = _top;
				webViewRight = _right;
				webViewBottom = _bottom;

				// With the defaults on a 640×960 screen, the close button sits at scaleX(266)=532,
				// scaleY(21)=42, size 60×60, straddling the view's top-right corner; the title
				// sits at (50, 30), 540×70, in the 35 units above the view.
				rectCloseBtn = new Rect ((int)scaleX (320 - _right - 29), (int)scaleY (_top - 29), (int)scaleX (30), (int)scaleY (30));
				rectTitlePos = new Rect ((int)scaleX (25), (int)scaleY (webViewTop - 35), (int)scaleX (270), (int)scaleY (35));
		}

		public Rect getCloseBtnPos ()
		{
				return rectCloseBtn;
		}

		public void draw (CALVILIO_Textures tex2d, string _txtTitleKey)
		{
				if (webViewObject.enabled) {
						tex2d.DrawTexture (_txtTitleKey, rectTitlePos.x, rectTitlePos.y, rectTitlePos.width, rectTitlePos.height);
				}
		}

		public IEnumerator LoadUrl (string Url)
		{
				// A null Url ends the coroutine with nothing done.
				if (Url != null) {
						if (webViewObject == null)
								webViewObject = (new GameObject ("WebViewObject")).AddComponent<WebViewObject> ();
						webViewObject.Init (
			cb: (msg) => {
								Debug.Log (string.Format ("CallFromJS[{0}]", msg));
								if (status != null) {
										status.text = msg;
										status.GetComponent<Animation> ().Play ();
								}
						},
			err: (msg) => {
								Debug.Log (string.Format ("CallOnError[{0}]", msg));
								if (status != null) {
										status.text = msg;
										status.GetComponent<Animation> ().Play ();
								}
						},
                        ua: "Mozilla/5.0 (iPhone; CPU iPhone OS 7_1_2 like Mac OS X) AppleWebKit/537.51.2 (KHTML, like Gecko) Version/7.0 Mobile/11D257 Safari/9537.53",
						enableWKWebView: true);
						webViewObject.SetMargins (
                            (int)scaleX(webViewLeft),
                            (int)scaleY(webViewTop),
                            (int)scaleX(webViewRight),
                            (int)scaleY(webViewBottom));
			
						webViewObject.SetVisibility (true);
			
						if (Url.StartsWith ("https")) {
								webViewObject.LoadURL (Url.Replace (" ", "%20"));
						} else {
								// For 'help.html' this copies help.jpg and then help.html into
								// persistentDataPath, overwriting older copies, and loads the HTML
								// from there.
								string[] exts = {".jpg", ".html"};
				
								foreach (string ext in exts) {
										string url = Url.Replace (".html", ext);
										var src = System.IO.Path.Combine (Application.streamingAssetsPath, url);
										var dst = System.IO.Path.Combine (Application.persistentDataPath, url);
					byte[] result = null;
										// StreamingAssets paths with a scheme, as inside an
										// Android jar, can only be read through WWW; plain paths
										// are read from disk.
										if (src.Contains ("://")) {
												var www = new WWW (src);
												yield return www;
						result = www.bytes;
					} else {
						result = System.IO.File.ReadAllBytes (src);
					}
					System.IO.File.WriteAllBytes (dst, result);
					if (ext == ".html") {
						webViewObject.LoadURL ("file://" + dst.Replace (" ", "%20"));
						break;
					}
				}
			}
		}
	}
	
	float scaleX (float x)
	{
		// Reference width is 320: x = 160 on a 1080-wide screen gives 540.
		return x * Screen.width / 320.0f;
	}
	
	float scaleY (float y)
	{
		return y * Screen.height / 480.0f;
	}

		/// <summary>
		/// Margins in reference units, kept for LoadUrl.
		/// </summary>
		int webViewLeft, webViewTop, webViewRight, webViewBottom;

		public string androidInstalledApps ()
		{
				if (webViewObject == null)
						webViewObject = (new GameObject ("WebViewObject")).AddComponent<WebViewObject> ();
				// Creates the component when missing, then defers to its androidInstalledAppList.
				return webViewObject.androidInstalledAppList ();
		}

		/// <summary>
		/// Same launch-intent test as calvilioSocialShare.isAppInstalled. Exceptions count as not
		/// installed.
		/// </summary>
		public bool isInstalledApp (string _bundleId)
		{
				AndroidJavaClass uc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = uc.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject mPackageMgr = currentActivity.Call<AndroidJavaObject>("getPackageManager");
				Debug.Log (" ********LaunchOtherApp ");
				AndroidJavaObject mLaunchIntent = null;
				try {
						mLaunchIntent = mPackageMgr.Call<AndroidJavaObject> ("getLaunchIntentForPackage", _bundleId);
				} catch (System.Exception e) {
						Debug.Log ("exception" + e.Message);
				}
				if (mLaunchIntent == null) {
						return false;
				} else {
						return true;
				}
		}

}
