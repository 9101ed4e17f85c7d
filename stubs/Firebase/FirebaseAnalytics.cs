// Stands in for Firebase Analytics (Firebase.Analytics): the calls the game makes, which do nothing here.
namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public static void LogEvent(string name) { }

		public static void LogEvent(string name, params Parameter[] parameters) { }
	}

	public class Parameter
	{
		public Parameter(string name, string value) { }

		public Parameter(string name, long value) { }

		public Parameter(string name, double value) { }
	}
}
