using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// The game's social layer over the Facebook SDK: login with the friend-list permission, the
/// friends' names, app requests (invites, ask/send life), the page like, and the chase and mission
/// score boards keyed by user id (the FB id when logged in, otherwise the device id).
/// </summary>
public class lib_FaceBook
{
	public Dictionary<string, FBFriendInfoList> UserFrndsInfo = new Dictionary<string, FBFriendInfoList>();

	// Friends' and global scores, filled from the game's score server; null until a board has been read.
	public Dictionary<string, FBFriendInfoList> Chase_Friends;
	public Dictionary<string, FBFriendInfoList> Chase_Global;
	public Dictionary<string, FBFriendInfoList> Mission_Friends;
	public Dictionary<string, FBFriendInfoList> Mission_Global;

	// Whether the last login granted user_friends.
	public bool HaveFrndListPermission;

	Action pAppActivated;
	int nProfilePicSize = 50;

	/// <summary>
	/// dbFileName names a friend cache that this build does not keep. onAppActivated runs once the
	/// SDK is initialised and the app activation is logged.
	/// </summary>
	public lib_FaceBook(string dbFileName, Action onAppActivated)
	{
		pAppActivated = onAppActivated;
		if (!FB.IsInitialized)
			FB.Init(OnInitComplete);
		else
			OnInitComplete();
	}

	void OnInitComplete()
	{
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
			if (pAppActivated != null)
				pAppActivated();
		}
	}

	public void setProfilePicSize(int px)
	{
		nProfilePicSize = px;
	}

	public bool isFBLoginSucess()
	{
		return FB.IsLoggedIn;
	}

	public string getMEUserID()
	{
		if (FB.IsLoggedIn && AccessToken.CurrentAccessToken != null)
			return AccessToken.CurrentAccessToken.UserId;
		return string.Empty;
	}

	public void FBLogin(Action onSuccess, Action onFail)
	{
		FB.LogInWithReadPermissions(new List<string>() { "public_profile", "user_friends" }, (ILoginResult result) =>
		{
			if (FB.IsLoggedIn && string.IsNullOrEmpty(result.Error) && !result.Cancelled)
			{
				HaveFrndListPermission = new List<string>(AccessToken.CurrentAccessToken.Permissions).Contains("user_friends");
				if (onSuccess != null)
					onSuccess();
			}
			else if (onFail != null)
			{
				onFail();
			}
		});
	}

	/// <summary>
	/// Reads the friends who play the game into UserFrndsInfo (id -> name). The callbacks may be
	/// null: done, failed, no friend-list permission, no friend playing.
	/// </summary>
	public void GetFriendsInfo(Action onCompleted, Action onFailed, Action onNoPermission, Action onNoFriends)
	{
		if (!HaveFrndListPermission)
		{
			if (onNoPermission != null)
				onNoPermission();
			return;
		}
		FB.API("/me/friends?fields=id,name,picture.width(" + nProfilePicSize + ").height(" + nProfilePicSize + ")", HttpMethod.GET, (IGraphResult result) =>
		{
			if (!string.IsNullOrEmpty(result.Error) || result.ResultDictionary == null)
			{
				if (onFailed != null)
					onFailed();
				return;
			}
			List<object> data = result.ResultDictionary["data"] as List<object>;
			foreach (object o in data)
			{
				Dictionary<string, object> friend = (Dictionary<string, object>)o;
				FBFriendInfoList info = new FBFriendInfoList();
				info.userName = (string)friend["name"];
				UserFrndsInfo[(string)friend["id"]] = info;
			}
			if (data.Count == 0 && onNoFriends != null)
				onNoFriends();
			if (onCompleted != null)
				onCompleted();
		});
	}

	public void inviteAppRequest(string title, string message, string data, Action<string> onSuccess, Action<string> onFail)
	{
		FB.AppRequest(message, null, null, null, null, data, title, (IAppRequestResult result) =>
		{
			if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
			{
				if (onSuccess != null)
					onSuccess(result.RequestID);
			}
			else if (onFail != null)
			{
				onFail(result.Cancelled ? "Cancelled" : result.Error);
			}
		});
	}

	/// <summary>
	/// Sends one request to the listed friends. data is "item~Ask|Send~count", e.g. "life~Ask~1".
	/// The failure callback gets the number of friends asked.
	/// </summary>
	public void AppRequestPassToList(string title, string message, List<string> toIds, string data, Action<List<string>> onSuccess, Action<int> onFail)
	{
		FB.AppRequest(message, toIds, null, null, null, data, title, (IAppRequestResult result) =>
		{
			if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
			{
				if (onSuccess != null)
					onSuccess(new List<string>(result.To));
			}
			else if (onFail != null)
			{
				onFail(toIds.Count);
			}
		});
	}

	/// <summary>
	/// Fetches the pending app requests: the request id per sender in dictAskReqID ("~Ask~"
	/// requests) or dictSendReqID ("~Send~"). The callback, which lists them in the mailbox, runs
	/// when the answer is in, whether or not it succeeded.
	/// </summary>
	public void ProcessAppRequest(Action onComplete)
	{
		FB.API("/me/apprequests?fields=id,from,data", HttpMethod.GET, (IGraphResult result) =>
		{
			if (string.IsNullOrEmpty(result.Error) && result.ResultDictionary != null)
			{
				CALVILIO_GameView.dictAskReqID.Clear();
				CALVILIO_GameView.dictSendReqID.Clear();
				foreach (object o in (List<object>)result.ResultDictionary["data"])
				{
					Dictionary<string, object> request = (Dictionary<string, object>)o;
					string fromId = (string)((Dictionary<string, object>)request["from"])["id"];
					string[] parts = ((string)request["data"]).Split('~');
					Dictionary<string, string> reqIds = parts.Length > 1 && parts[1] == "Send" ? CALVILIO_GameView.dictSendReqID : CALVILIO_GameView.dictAskReqID;
					if (!reqIds.ContainsKey(fromId))
						reqIds[fromId] = (string)request["id"];
				}
			}
			if (onComplete != null)
				onComplete();
		});
	}

	/// <summary>
	/// Opens the page in the game's web view; the callback shows the web-view panel.
	/// </summary>
	public void FBLike(string pageId, string pageName, Action<bool> onPageOpened)
	{
		Coroutiner.StartCoroutine(CALVILIO_GameView.pMoregame.LoadUrl("https://www.facebook.com/" + pageName));
		if (onPageOpened != null)
			onPageOpened(true);
	}
}
