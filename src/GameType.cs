
/// <summary>
/// CALVILIO_Hero.nGameMode: 0 chase, 1 mission.
/// </summary>
public enum GameType
{
    Chase = 0,
    Mission = 1
}
