
/// <summary>
/// Object types (column 2 of the object table): 0 an obstacle to jump over, 1 one to slide
/// under, 3 a vehicle, crossing the path or not.
/// </summary>
public enum ObjType
{
    ZeroType = 0,
    Tile = 1,
    Vehicle = 3,
    CrossVehicle = 3
}
