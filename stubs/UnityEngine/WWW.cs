// Plain stand-in for Unity's WWW and WWWForm, so the game's scripts build and run on .NET.
// There is no network here: every request is done at once with an error, empty bytes and empty text.
namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		public WWW(string url)
		{
			this.url = url;
		}

		public string url { get; }
		public bool isDone { get { return true; } }
		public string error { get { return "no network"; } }
		public byte[] bytes { get { return new byte[0]; } }
		public string text { get { return ""; } }

		public override bool keepWaiting { get { return false; } }

		// Spaces become '+', other reserved characters %XX, as the callers expect (they turn '+' into %20).
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}

	public class WWWForm
	{
	}
}
