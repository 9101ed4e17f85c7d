
/// <summary>
/// Mission type numbers (CALVILIO_Missions.nMissionType). A normal mission is a collect mission.
/// </summary>
public enum MissionType
{
    CollectObjects = 0,
    NormalMission = 0,
    TryElements = 1,
    CatchRobber = 2,
    FindWord = 3,
    BringBack = 4,
    ReachFarBlocks = 5
}
