using UnityEngine;

/// <summary>
/// The game lays out its screens in a 320x480 portrait reference space; these scale reference
/// units to screen pixels and back.
/// </summary>
public static class CALVILIO_UIcommonFunc
{
    public static float ScaleX(float x)
    {
        return x * Screen.width / 320f;
    }

    public static float ScaleY(float y)
    {
        return y * Screen.height / 480f;
    }

    public static float reScaleY(float y)
    {
        return y * 480f / Screen.height;
    }
}
