
/// <summary>
/// Slots of the hero's background music array: 4 is the menu music, 0, 1 and 3 the races.
/// </summary>
public enum BGM
{
    matrix,
    chaseAction,
    hybaridTension,
    chase,
    menu
}
