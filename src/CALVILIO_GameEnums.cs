
/// <summary>
/// Multiplayer enums. The values are compared, cast to int, with the numbers the rest of the game
/// uses: screen modes of CALVILIO_GameView.setScreenMode, CALVILIO_Hero.nGameMode and
/// CALVILIO_Missions.nMissionType.
/// </summary>
public static class CALVILIO_GameEnums
{
    public enum eScreenMode
    {
        MainMenu = 0,
        Menuscreen_missionselection = 7,
        GameScreen_Timeattack_MP = 23,
        GameScreen_MPGameOverScreen = 24,
        MenuScreen_Timeattack_Duration = 25
    }

    public enum eGameMode
    {
        GameOnline = 0,
        GameOnlineMission = 1
    }

    public enum eMissionType
    {
        TAPCOUNT = 3
    }

    /// <summary>
    /// Second argument of CALVILIO_GameView.MultiplayerGameoverEvent: the hero passes 0 (game
    /// over) and 1 (out of energy).
    /// </summary>
    public enum eMP_GameStates
    {
        eMGS_ConnectionLost = 2
    }

    /// <summary>
    /// Kept in CALVILIO_MultiplayerManager.nMp_CurrentState, which starts at 0 (none).
    /// </summary>
    public enum eMP_MatchMaking_States
    {
        eMMS_MatchFound = 1,
        eMMS_Finish = 2
    }
}
