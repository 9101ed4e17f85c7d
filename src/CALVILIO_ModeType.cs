
/// <summary>
/// Game mode numbers (CALVILIO_Hero.nGameMode) as ints: 1 is the mission mode.
/// </summary>
public static class CALVILIO_ModeType
{
    public const int MD_ARCADE = 1;
}
