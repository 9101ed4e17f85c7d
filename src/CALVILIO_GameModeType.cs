
/// <summary>
/// Multiplayer game types (CALVILIO_GameView.nMP_ModeGameType: 0 normal, 1 mission,
/// 2 multiplayer); the coin fever type is none of those.
/// </summary>
public static class CALVILIO_GameModeType
{
    public const int GM_COINFEVER = 3;
}
