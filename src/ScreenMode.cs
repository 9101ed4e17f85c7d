
/// <summary>
/// Screen mode numbers of CALVILIO_GameView.setScreenMode.
/// </summary>
public enum ScreenMode
{
    Multiplayer_Start = 23
}
