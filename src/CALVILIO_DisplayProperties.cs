using UnityEngine;

/// <summary>
/// One active-power icon on the HUD: the power id (CALVILIO_SpecialPowers), where it is drawn, its
/// sprite, and when the power started and how long it lasts.
/// </summary>
public class CALVILIO_DisplayProperties
{
    public int ID;
    public Rect drawPos;
    public Sprite pSprite;
    public float fStrtTime;
    public float fTotTime;

    public CALVILIO_DisplayProperties(int id, Rect pos, Sprite sprite, float strtTime, float totTime)
    {
        ID = id;
        drawPos = pos;
        pSprite = sprite;
        fStrtTime = strtTime;
        fTotTime = totTime;
    }
}
