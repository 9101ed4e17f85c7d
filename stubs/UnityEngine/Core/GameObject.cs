// Plain stand-in for Unity's engine core (GameObject), used to build and run the game's scripts on .NET.
// Placeholders (missing art from Resources.Load, its clones and children found under it) have isPlaceholder set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform tf;
		bool selfActive = true;
		string tagName = "Untagged";

		// Marks a blank placeholder (missing art): under it transform.Find and GetComponent<engine type> answer blanks.
		public bool isPlaceholder;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			tf = new Transform();
			tf.gameObject = this;
			components.Add(tf);
			Engine.gameObjects.Add(this);
		}

		public Transform transform { get { return tf; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
		/// defined in the project.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		public int layer { get; set; }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && (tf.parentT == null || tf.parentT.gameObject.activeInHierarchy); } }
		public bool CompareTag(string tag) { return tagName == tag; }

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool was = activeInHierarchy;
			selfActive = value;
			Engine.ActiveChanged(this, was);
		}
		internal void SetActiveRaw(bool value) { selfActive = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform) && !(tf is RectTransform)) tf.ReplaceWithRect();
				return tf;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b)
			{
				Engine.behaviours.Add(b);
				if (isPlaceholder) Placeholders.FillFields(b);
				if (activeInHierarchy) Engine.Wake(b);
			}
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			// On a placeholder object a missing engine-type component is added as a blank and
			// returned; Unity's GetComponent never adds a component and gives null.
			return Placeholders.Blank(this, type);
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			Component c = FindInChildren(typeof(T), includeInactive);
			return (T)(object)(c ?? Placeholders.Blank(this, typeof(T)));
		}
		internal Component FindInChildren(Type type, bool includeInactive)
		{
			if (includeInactive || activeInHierarchy)
				foreach (Component c in components)
					if (type.IsInstanceOfType(c)) return c;
			foreach (Transform child in tf.children)
			{
				Component c = child.gameObject.FindInChildren(type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			CollectInChildren(found, includeInactive);
			return found.ToArray();
		}
		void CollectInChildren<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			foreach (Transform child in tf.children) child.gameObject.CollectInChildren(found, includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			// Inactive parents are searched too, unlike Unity's GetComponentInParent<T>(), which
			// skips inactive objects by default.
			for (Transform t = tf; t != null; t = t.parentT)
				foreach (Component c in t.gameObject.components)
					if (c is T found) return found;
			return (T)(object)Placeholders.Blank(this, typeof(T));
		}

		// "A/B" walks the path over active objects (a leading "/" anchors it at a root).
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.gameObjects)
			{
				if (go.destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.tf;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.parentT;
					if (t == null || t.gameObject.name != parts[i]) break;
				}
				if (i < 0 && (!name.StartsWith("/") || t.parentT == null)) return go;
			}
			// Under a placeholder the rest of the path answers blank children, as transform.Find does.
			if (parts.Length > 1)
				foreach (GameObject go in Engine.gameObjects.ToArray())
					if (!go.destroyed && go.isPlaceholder && go.name == parts[0] && go.activeInHierarchy && (!name.StartsWith("/") || go.tf.parentT == null))
					{
						Transform t = go.tf.Find(string.Join("/", parts, 1, parts.Length - 1));
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag just finds nothing here, unlike Unity, which throws for a tag not
			// defined in the project.
			foreach (GameObject go in Engine.gameObjects)
				if (!go.destroyed && go.tagName == tag && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.gameObjects)
				if (!go.destroyed && go.tagName == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}
}
