
/// <summary>
/// Screen mode numbers of CALVILIO_GameView.setScreenMode for the menu screens.
/// </summary>
public enum eGameMode
{
    SHOP = 6,
    MISSION = 9,
    MENU = 11,
    DAILY_CHALLENGES = 22
}
