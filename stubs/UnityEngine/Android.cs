// Plain stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass), so the game's scripts build
// on .NET. There is no Java VM here, so, as on any non-Android player, creating a Java object fails.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			throw new Exception("AndroidJavaObject: no Java VM here (" + className + ")");
		}

		protected AndroidJavaObject() { }

		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			throw new Exception("AndroidJavaClass: no Java VM here (" + className + ")");
		}
	}
}
