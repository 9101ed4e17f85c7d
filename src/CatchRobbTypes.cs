
/// <summary>
/// Catch-the-robber kinds (CALVILIO_Missions.nCatchingInnerItemType): within a time, within a
/// distance, or just catch him.
/// </summary>
public enum CatchRobbTypes
{
    Time = 0,
    Distance = 1,
    Sense = 2
}
