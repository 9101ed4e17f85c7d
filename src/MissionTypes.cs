
/// <summary>
/// Mission type numbers (CALVILIO_Missions.nMissionType); the names are also analytics labels.
/// The multiplayer time trial shares 3 with word finding, and 6 is the multiplayer chase with
/// challenge items.
/// </summary>
public enum MissionTypes
{
    CollectObjects = 0,
    TryElements = 1,
    CatchRobber = 2,
    FindRightWord = 3,
    e_TimeTrial = 3,
    BringBackItems = 4,
    MultipleCollection = 5,
    e_ChaseMission = 6
}
