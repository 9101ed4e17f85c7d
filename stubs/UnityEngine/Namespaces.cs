// Placeholders for Unity namespaces the game's scripts import but take no type from (SceneManagement,
// Networking, Video, Advertisements, Events). The stand-ins are their own assembly, so each namespace
// needs one public type for its using line to compile.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.Networking
{
	public class UnityWebRequest { }
}

namespace UnityEngine.Video
{
	public class VideoPlayer { }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}

namespace UnityEngine.Events
{
	public class UnityEvent { }
}
