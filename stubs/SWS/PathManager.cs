// Stands in for Simple Waypoint System's PathManager (SWS): a path's waypoints; a path in the scene registers
// itself by its object's name in WaypointManager.Paths.
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints;

		void Awake()
		{
			WaypointManager.Paths[gameObject.name] = this;
		}
	}
}
