// Plain stand-in for Unity's engine core (Component, Behaviour, MonoBehaviour), used to build and run the game's
// scripts on .NET. Unity messages (Awake, OnEnable, Start, Update, ...) are found by name by the Engine.
using System;
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Components reach their Transform, name and component lookups through the owning GameObject;
	/// Behaviour keeps the awake, started and on flags Engine reads, and MonoBehaviour feeds
	/// coroutines and Invokes into Engine's lists.
	/// </summary>
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.tf; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(false); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool enabledSelf = true, awoken, started, isOn;

		public bool enabled
		{
			get { return enabledSelf; }
			set
			{
				if (enabledSelf == value) return;
				enabledSelf = value;
				if (destroyed || !awoken || !go.activeInHierarchy) return;
				if (value && !isOn) { isOn = true; Engine.Send(this, "OnEnable"); }
				else if (!value && isOn) { isOn = false; Engine.Send(this, "OnDisable"); }
			}
		}
		public bool isActiveAndEnabled { get { return isOn; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Debug.LogError("StartCoroutine: '" + name + "' is inactive");
				return null;
			}
			Coroutine co = new Coroutine(this, routine);
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, -1f)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, repeatRate)); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.owner == this && i.method == methodName); }
	}
}
