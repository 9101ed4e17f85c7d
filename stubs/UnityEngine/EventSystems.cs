// Plain stand-in for Unity's event system (UnityEngine.EventSystems), so the game's scripts build and run on .NET.
// There is no pointer input here: whoever drives the frames sets currentSelectedGameObject before calling a
// button handler.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}

	public class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> enabledSystems = new List<EventSystem>();

		// The event system enabled most recently (and still alive and enabled), as in Unity.
		public static EventSystem current
		{
			get
			{
				enabledSystems.RemoveAll(e => e == null);
				return enabledSystems.Count == 0 ? null : enabledSystems[enabledSystems.Count - 1];
			}
		}

		public GameObject currentSelectedGameObject { get; set; }

		void OnEnable()
		{
			enabledSystems.Remove(this);
			enabledSystems.Add(this);
		}

		void OnDisable()
		{
			enabledSystems.Remove(this);
		}
	}
}
