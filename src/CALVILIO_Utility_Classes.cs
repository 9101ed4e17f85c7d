namespace CALVILIO_Utility_Classes
{
    /// <summary>
    /// Game mode as kept in CALVILIO_Hero.nGameMode: 0 chase (endless), 1 mission.
    /// </summary>
    public enum egamemode
    {
        chaseMission = 1
    }

    /// <summary>
    /// Mission type as kept in CALVILIO_Missions.nMissionType. The multiplayer time trial shares
    /// number 3 with word finding (see CALVILIO_GameEnums.eMissionType.TAPCOUNT).
    /// </summary>
    public enum eMissionType
    {
        TimeMissionMode = 3
    }
}
