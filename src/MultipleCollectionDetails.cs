
/// <summary>
/// Columns of CALVILIO_Missions.nMultipleCollectionDatas, one row per collected item kind.
/// </summary>
public enum MultipleCollectionDetails
{
    ItemID,
    SpawnWeight,
    TargetCount,
    MinDistance,
    PlacingProb
}
