// Imported by the game view, the hero and the multiplayer leaderboard; no type of it is used.
namespace Stores
{
}
