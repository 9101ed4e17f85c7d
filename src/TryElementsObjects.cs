
/// <summary>
/// Challenge kinds (CALVILIO_Missions.nChallengesInnerItemType); Boxes is sliding under obstacles.
/// </summary>
public enum TryElementsObjects
{
    Ball = 0,
    Bottle = 1,
    Hurtle = 2,
    Boxes = 3
}
