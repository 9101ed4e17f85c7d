// Placeholders for Photon namespaces the game's scripts import but take no type from (Photon.Pun.UtilityScripts,
// Photon.Chat). The stand-ins are their own assembly, so each namespace needs one public type.
namespace Photon.Pun.UtilityScripts
{
	public class PunPlayerScores : UnityEngine.MonoBehaviour { }
}

namespace Photon.Chat
{
	public class ChatClient { }
}
