
/// <summary>
/// Screen ids used with CALVILIO_GameView.setScreenMode: 21 the tutorial mission intro HUD, 1 the
/// game screen.
/// </summary>
public static class StaticObjReferences
{
    public enum CalvilioScrnIds
    {
        Read = 1,
        GameHud = 21
    }
}
