
/// <summary>
/// Play modes: MISSION is the value of CALVILIO_Hero.nGameMode for mission mode; FB selects the
/// friends' scores in getScoreFromInternet.
/// </summary>
public enum ePlayMode
{
    FB = 0,
    MISSION = 1
}
