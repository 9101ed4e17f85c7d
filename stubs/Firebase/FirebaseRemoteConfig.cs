// Stands in for Firebase Remote Config (Firebase.RemoteConfig), the old static API: nothing is ever fetched, so
// every value served is the default the game set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
	public static class FirebaseRemoteConfig
	{
		static Dictionary<string, object> defaults = new Dictionary<string, object>();

		public static void SetDefaults(IDictionary<string, object> defaultsMap)
		{
			defaults = new Dictionary<string, object>(defaultsMap);
		}

		public static Task FetchAsync(TimeSpan cacheExpiration)
		{
			return Task.CompletedTask;
		}

		public static bool ActivateFetched()
		{
			return false;
		}

		public static ConfigValue GetValue(string key)
		{
			object value;
			defaults.TryGetValue(key, out value);
			return new ConfigValue(value);
		}
	}

	public struct ConfigValue
	{
		readonly object value;

		internal ConfigValue(object value)
		{
			this.value = value;
		}

		public double DoubleValue
		{
			get { return value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture); }
		}
	}
}
