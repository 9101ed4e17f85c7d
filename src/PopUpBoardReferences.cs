
/// <summary>
/// The power pop-ups, by the power id held in CALVILIO_DisplayProperties.ID.
/// </summary>
public static class PopUpBoardReferences
{
    public enum PopUpBoard
    {
        Shield = 900,
        Coins_2X = 903,
        Coins_3X = 904,
        Invisibillity = 907,
        SpeedUp = 908,
        SpeedDown = 909
    }
}
