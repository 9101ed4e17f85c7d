// Plain stand-in for Unity's engine core assets (Resources, TextAsset, ScriptableObject), used to build and run
// the game's scripts on .NET. TextAssets come from the Resources/ folder next to the running program; any other
// asset is missing art and comes back as a blank placeholder (a prefab placeholder is inactive).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		TextAsset() : this(new byte[0]) { }
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text { get { return Encoding.UTF8.GetString(data); } }
	}

	public class ScriptableObject : Object { }

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] extensions = { "", ".txt", ".json", ".bytes", ".csv", ".xml" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = (systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance).FullName + "|" + path;
			if (cache.TryGetValue(key, out Object found) && !Object.IsNull(found)) return found;
			Object asset = null;
			if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset))
				foreach (string ext in extensions)
				{
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
					if (File.Exists(file)) { asset = new TextAsset(File.ReadAllBytes(file)); break; }
				}
			if (asset == null && systemTypeInstance != typeof(TextAsset))
				asset = Placeholders.Asset(systemTypeInstance, Path.GetFileName(path));
			if (asset != null) { asset.name = Path.GetFileName(path); cache[key] = asset; }
			return asset;
		}
	}
}
