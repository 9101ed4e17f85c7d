// Stands in for the unity-webview plugin's WebViewObject (global namespace): there is no web view here, so it
// shows and loads nothing and never calls back.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public void Init(Action<string> cb = null, Action<string> err = null, string ua = "", bool enableWKWebView = false) { }

	public void SetMargins(int left, int top, int right, int bottom) { }

	public void SetVisibility(bool v) { }

	public void LoadURL(string url) { }

	// The project's own native addition: no apps are installed here.
	public string androidInstalledAppList()
	{
		return "";
	}
}
