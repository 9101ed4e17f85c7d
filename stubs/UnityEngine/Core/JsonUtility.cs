// Plain stand-in for Unity's engine core JsonUtility, used to build and run the game's scripts on .NET.
// Unity's rules: public fields and [SerializeField] private fields (not static, readonly or [NonSerialized]);
// nested classes/structs only when [Serializable]; 1-D arrays and List<T> of those; no dictionaries or properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static string ToJson(object obj)
		{
			if (obj == null) return "";
			StringBuilder sb = new StringBuilder();
			WriteObject(sb, obj, obj.GetType());
			return sb.ToString();
		}

		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrWhiteSpace(json)) return null;
			// Any type is created here, including engine Object types, unlike Unity, whose
			// FromJson rejects MonoBehaviour and ScriptableObject types with an ArgumentException.
			object obj = Activator.CreateInstance(type, true);
			return Overwrite(json, obj);
		}
		public static void FromJsonOverwrite(string json, object objectToOverwrite) { Overwrite(json, objectToOverwrite); }

		static object Overwrite(string json, object obj)
		{
			using (JsonDocument doc = JsonDocument.Parse(json)) return ReadObject(doc.RootElement, obj, obj.GetType());
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			List<Type> chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t.Assembly != typeof(Object).Assembly; t = t.BaseType) chain.Insert(0, t);
			if (type.Assembly == typeof(Object).Assembly) chain.Add(type);
			foreach (Type t in chain)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsNotSerialized && Supported(f.FieldType, true))
						yield return f;
		}

		static bool IsSimple(Type t) { return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal); }

		static bool Supported(Type t, bool allowCollection)
		{
			if (IsSimple(t)) return t != typeof(IntPtr) && t != typeof(UIntPtr);
			// Fields referring to engine Objects are skipped entirely, both when writing and when
			// reading, unlike Unity, whose ToJson writes such references out as instance IDs.
			if (typeof(Object).IsAssignableFrom(t)) return false;
			Type element = ElementType(t);
			if (element != null) return allowCollection && Supported(element, false);
			if (t.IsArray || typeof(IDictionary).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		static Type ElementType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : null;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		static void WriteObject(StringBuilder sb, object obj, Type type)
		{
			if (obj == null) obj = Activator.CreateInstance(type, true);
			sb.Append('{');
			bool first = true;
			foreach (FieldInfo f in Fields(type))
			{
				if (!first) sb.Append(',');
				first = false;
				WriteString(sb, f.Name);
				sb.Append(':');
				WriteValue(sb, f.GetValue(obj), f.FieldType);
			}
			sb.Append('}');
		}

		static void WriteValue(StringBuilder sb, object value, Type type)
		{
			if (type == typeof(string)) WriteString(sb, (string)value ?? "");
			else if (type == typeof(bool)) sb.Append((bool)value ? "true" : "false");
			else if (type.IsEnum) sb.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
			else if (type == typeof(float)) sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
			else if (type == typeof(double)) sb.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
			else if (type == typeof(char)) sb.Append((int)(char)value);
			else if (IsSimple(type)) sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
			else if (ElementType(type) != null)
			{
				sb.Append('[');
				if (value != null)
				{
					int i = 0;
					foreach (object item in (IEnumerable)value) { if (i++ > 0) sb.Append(','); WriteValue(sb, item, ElementType(type)); }
				}
				sb.Append(']');
			}
			else WriteObject(sb, value, type);
		}

		static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				if (c == '"' || c == '\\') sb.Append('\\').Append(c);
				else if (c == '\n') sb.Append("\\n");
				else if (c == '\r') sb.Append("\\r");
				else if (c == '\t') sb.Append("\\t");
				else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
				else sb.Append(c);
			}
			sb.Append('"');
		}

		static object ReadObject(JsonElement e, object obj, Type type)
		{
			if (e.ValueKind != JsonValueKind.Object) return obj;
			if (obj == null) obj = Activator.CreateInstance(type, true);
			foreach (FieldInfo f in Fields(type))
				if (e.TryGetProperty(f.Name, out JsonElement v))
					f.SetValue(obj, ReadValue(v, f.FieldType, f.GetValue(obj)));
			return obj;
		}

		static object ReadValue(JsonElement e, Type type, object current)
		{
			if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : current;
			if (type == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind != JsonValueKind.False && current is bool b && b);
			if (IsSimple(type))
			{
				if (e.ValueKind != JsonValueKind.Number) return current;
				if (type.IsEnum) return Enum.ToObject(type, e.GetInt64());
				if (type == typeof(char)) return (char)e.GetInt32();
				return Convert.ChangeType(e.TryGetInt64(out long l) ? l : e.GetDouble(), type, CultureInfo.InvariantCulture);
			}
			Type element = ElementType(type);
			if (element != null)
			{
				if (e.ValueKind != JsonValueKind.Array) return current;
				IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
				foreach (JsonElement item in e.EnumerateArray()) items.Add(ReadValue(item, element, null));
				if (!type.IsArray) return items;
				Array array = Array.CreateInstance(element, items.Count);
				items.CopyTo(array, 0);
				return array;
			}
			return ReadObject(e, current, type);
		}
	}
}
