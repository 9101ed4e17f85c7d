
/// <summary>
/// The nickname a player has before choosing one.
/// </summary>
public static class ConstantGameConstants
{
    public const string GUEST_NAME = "Guest";
}
