
/// <summary>
/// Mission type numbers (CALVILIO_Missions.nMissionType), as ints so they compare with the int
/// field directly. MT_COIN and CH_COIN_SCORE pick the multiplayer HUD layout.
/// </summary>
public static class CALVILIO_MissionType
{
    public const int CollectionObj = 0;
    public const int Connect_Letter = 3;
    public const int MultipleCollect = 5;
    public const int MT_COIN = 0;
    public const int CH_COIN = 3;
    public const int CH_COIN_SCORE = 3;
}
