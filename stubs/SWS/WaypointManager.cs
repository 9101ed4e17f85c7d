// Stands in for Simple Waypoint System's WaypointManager (SWS): the static table of the scene's paths by name.
using System.Collections.Generic;
using UnityEngine;

namespace SWS
{
	public class WaypointManager : MonoBehaviour
	{
		public static Dictionary<string, PathManager> Paths = new Dictionary<string, PathManager>();
		static WaypointManager() { Engine.Resetting += Paths.Clear; }
	}
}
