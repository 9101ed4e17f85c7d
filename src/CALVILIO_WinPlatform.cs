
/// <summary>
/// Platform numbers: 0 Android, 1 iOS, 2 the Windows build, which is treated as offline.
/// </summary>
public static class CALVILIO_WinPlatform
{
    public const int CALVILIO_WIN7_PLATFORM = 2;
}
