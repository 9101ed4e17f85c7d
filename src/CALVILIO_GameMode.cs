
/// <summary>
/// CALVILIO_Hero.nGameMode: 0 chase, 1 mission.
/// </summary>
public enum CALVILIO_GameMode
{
    Mode_Mission = 1
}
