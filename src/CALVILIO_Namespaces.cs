// The game's own namespaces that the hero imports; the camera intro types may live in them.
namespace CALVILIO.Game
{
}

namespace CALVILIO.Assets.Script
{
}
