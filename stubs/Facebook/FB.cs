// Stands in for the Facebook SDK for Unity (Facebook.Unity): initialises, but stays logged out. A login attempt,
// a Graph API call and an app request all fail through their normal callbacks. Answers come on the next frame
// (the SDK answers asynchronously), dispatched by a hidden FBDispatcher object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
	public enum HttpMethod { GET }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}
	public interface ILoginResult : IResult { }
	public interface IGraphResult : IResult { }
	public interface IAppRequestResult : IResult
	{
		string RequestID { get; }
		IEnumerable<string> To { get; }
	}

	public class AccessToken
	{
		/// <summary>
		/// Never set in this stub, so it stays null; the SDK sets it after a successful login.
		/// </summary>
		public static AccessToken CurrentAccessToken { get; private set; }
		public string UserId { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }
	}

	public static class FB
	{
		class Result : ILoginResult, IGraphResult, IAppRequestResult
		{
			public string Error { get; set; }
			public bool Cancelled { get; set; }
			public IDictionary<string, object> ResultDictionary { get; set; }
			public string RequestID { get; set; }
			public IEnumerable<string> To { get; set; }
		}

		static FB() { Engine.Resetting += () => { pending.Clear(); IsInitialized = false; dispatcher = null; }; }

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return false; } }

		public static void Init(InitDelegate onInitComplete)
		{
			Later(() => { IsInitialized = true; if (onInitComplete != null) onInitComplete(); });
		}

		/// <summary>
		/// This does nothing here; the SDK logs an app activation event.
		/// </summary>
		public static void ActivateApp() { }

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			Later(() => { if (callback != null) callback(new Result { Error = "Facebook login is not available" }); });
		}

		/// <summary>
		/// The query and method are ignored, so every path gets the same error.
		/// </summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			Later(() => { if (callback != null) callback(new Result { Error = "not logged in" }); });
		}

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null,
			int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			Later(() => { if (callback != null) callback(new Result { Error = "not logged in" }); });
		}

		static readonly Queue<Action> pending = new Queue<Action>();
		static FBDispatcher dispatcher;

		static void Later(Action answer)
		{
			if (dispatcher == null) dispatcher = new GameObject("FBDispatcher").AddComponent<FBDispatcher>();
			pending.Enqueue(answer);
		}

		internal static void Dispatch()
		{
			int n = pending.Count;
			for (int i = 0; i < n && pending.Count > 0; i++)
			{
				try { pending.Dequeue()(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}

	public class FBDispatcher : MonoBehaviour
	{
		void Update() { FB.Dispatch(); }
	}
}

namespace Facebook.Unity.Example
{
	public class MenuBase { }
}
