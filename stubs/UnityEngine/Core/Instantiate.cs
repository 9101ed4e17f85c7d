// Plain stand-in for Unity's engine core: Instantiate's cloning of object trees, and the blank placeholders that
// stand for missing art, used to build and run the game's scripts on .NET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		internal static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("Instantiate: the original is null");
			if (!(original is GameObject) && !(original is Component))
			{
				Object copy = original.MemberwiseCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = Build(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			root.name = source.name + "(Clone)";
			root.tf.localPosition = place ? position : source.tf.position;
			root.tf.localRotation = place ? rotation : source.tf.rotation;
			if (parent != null) root.tf.SetParent(parent, false);
			root.SetActive(source.activeSelf);
			return map[original];
		}

		// Creates the tree inactive and unawakened; the caller sets the root's active state afterwards.
		static GameObject Build(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.SetActiveRaw(false);
			go.tag = src.tag; go.layer = src.layer; go.isPlaceholder = src.isPlaceholder;
			if (src.tf is RectTransform) go.tf.ReplaceWithRect();
			map[src] = go;
			foreach (Component c in src.components)
			{
				if (c is Transform) { map[c] = go.tf; continue; }
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				if (n is Behaviour b) Engine.behaviours.Add(b);
				map[c] = n;
			}
			foreach (Transform child in src.tf.children)
			{
				GameObject g = Build(child.gameObject, map);
				g.tf.parentT = go.tf;
				go.tf.children.Add(g.tf);
				g.SetActiveRaw(child.gameObject.activeSelf);
			}
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Transform ts)
			{
				Transform td = (Transform)dst;
				td.localPosition = ts.localPosition; td.localRotation = ts.localRotation; td.localScale = ts.localScale;
			}
			if (src is Behaviour bs) ((Behaviour)dst).enabledSelf = bs.enabledSelf;
			for (Type t = src.GetType(); !engineBases.Contains(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, Remap(f.GetValue(src), map));
		}

		// References into the cloned tree point into the clone; arrays and lists are copied, other values shared.
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return o != null && map.TryGetValue(o, out Object n) ? n : value;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}

	// Missing art: blank objects of the asked type. Only engine/UI/TMPro types (declared in this Stubs assembly)
	// are ever made up; the game's own scripts never are, nor is a Rigidbody (the game adds each one itself and
	// tests for it to know whether an object is already set up).
	static class Placeholders
	{
		static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(t) && !t.IsAbstract; }

		internal static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isPlaceholder = true;
			go.SetActiveRaw(false);
			return go;
		}

		// Any blank asset of the type: a GameObject prefab, a component on a prefab, or a plain object.
		internal static Object Asset(Type type, string name)
		{
			if (type == typeof(Object) || type == typeof(GameObject)) return Prefab(name);
			if (!IsEngineType(type)) return null;
			if (typeof(Component).IsAssignableFrom(type)) return Prefab(name).GetComponent(type);
			Object o;
			try { o = (Object)Activator.CreateInstance(type, true); }
			catch (MissingMethodException) { return null; }
			o.name = name;
			return o;
		}

		internal static Component Blank(GameObject go, Type type)
		{
			if (!go.isPlaceholder || !typeof(Component).IsAssignableFrom(type) || !IsEngineType(type) || type == typeof(Rigidbody)) return null;
			Component c = go.AddComponent(type);
			// A blank renderer of missing art carries a blank material, as the prefab's renderer would.
			if (c is Renderer) ((Renderer)c).material = (Material)Asset(typeof(Material), go.name);
			return c;
		}

		internal static Transform Child(Transform parent, string name)
		{
			GameObject go = new GameObject(name);
			go.isPlaceholder = true;
			if (parent is RectTransform) go.tf.ReplaceWithRect();
			go.tf.SetParent(parent, false);
			return go.tf;
		}

		// A project script added to a placeholder gets blanks in its null serialized engine-type fields, as a prefab load would give it.
		internal static void FillFields(Behaviour b)
		{
			Type type = b.GetType();
			if (type.Assembly == typeof(Object).Assembly) return;
			for (Type t = type; t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && IsEngineType(f.FieldType) && Object.IsNull(f.GetValue(b) as Object))
						f.SetValue(b, Asset(f.FieldType, f.Name));
		}
	}
}
