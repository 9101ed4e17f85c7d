
/// <summary>
/// Imported with "using static" by the hero; it holds no members, so it adds no names there.
/// </summary>
public static class CALVILIO_VehicleLane
{
}
