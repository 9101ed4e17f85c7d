// Plain stand-in for Unity's Camera, so the game's scripts build and run on .NET.
// Nothing is rendered; the camera projects points with a plain perspective projection over the whole
// screen (Screen.width x Screen.height), looking along its transform's forward axis.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled)
						return cam;
				}
				return null;
			}
		}

		// Half the screen height over the tangent of half the vertical field of view.
		float PixelsPerUnitAtDistanceOne
		{
			get { return Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float k = PixelsPerUnitAtDistanceOne / local.z;
			return new Vector3(Screen.width * 0.5f + local.x * k, Screen.height * 0.5f + local.y * k, local.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 s = WorldToScreenPoint(position);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}

		// position.z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float k = position.z / PixelsPerUnitAtDistanceOne;
			Vector3 local = new Vector3((position.x - Screen.width * 0.5f) * k, (position.y - Screen.height * 0.5f) * k, position.z);
			return transform.position + transform.rotation * local;
		}

		// The ray starts on the near plane and runs away from the camera through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(near, near - transform.position);
		}
	}
}
