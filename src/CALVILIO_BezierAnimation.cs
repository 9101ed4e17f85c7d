/*
 * Stores the settings for one animated element: start, intermediate and target positions, a start
 * time and speed, a width and height for each of the three points, and either a sprite or a text
 * with its color and font size. The code here only keeps values. Fields such as _GObj, GO and
 * img_Rect start empty for other code to fill. isWordFinding records which constructor ran.
 */
using UnityEngine;
using UnityEngine.UI;

public class CALVILIO_BezierAnimation
{

    public GameObject _GObj;
    public Vector3 StrtPos;
    public Vector3 IntermediatePos;
    public Vector3 TarPos;
    public float fTime;
    public float fAnimSpd;

    public Sprite pSprite;
    public bool createdComponent = false;
    public GameObject GO = null;
    public RectTransform img_Rect;
    public float fstrtWidth;
    public float fstrtHeight;

    public float fcenterWidth;
    public float fcenterHeight;

    public float fendWidth;
    public float fendHeight;

    public string textToDisplay;
    public Color textColor;
    public float fFontSize;
    public bool isSameRatio;
    public bool isWordFinding;

    /// <summary>
    /// Sprite variant. textToDisplay stays null, textColor stays all zero and fFontSize stays 0,
    /// and isWordFinding is set false.
    /// </summary>
    public CALVILIO_BezierAnimation(Vector3 strt, Vector3 centre, Vector3 end, float strTime, float animSpd, float strtWidth, float strtHeight, float centerWidth, float centerHeight, float endWidth, float endHeight, Sprite sprImg, bool sameRatio = false)
    {
        StrtPos = strt;
        IntermediatePos = centre;
        TarPos = end;
        fTime = strTime;
        fAnimSpd = animSpd;
        fstrtWidth = strtWidth;
        fstrtHeight = strtHeight;
        fcenterWidth = centerWidth;
        fcenterHeight = centerHeight;
        fendWidth = endWidth;
        fendHeight = endHeight;
        pSprite = sprImg;
        isSameRatio = sameRatio;
        isWordFinding = false;
    }

    /// <summary>
    /// Text variant. pSprite stays null and isSameRatio stays false, and isWordFinding is set true
    /// so callers can tell the two kinds apart.
    /// </summary>
    public CALVILIO_BezierAnimation(Vector3 strt, Vector3 centre, Vector3 end, float strTime, float animSpd, float strtWidth, float strtHeight, float centerWidth, float centerHeight, float endWidth, float endHeight, string text, Color textcolor, float fontsize)
    {
        StrtPos = strt;
        IntermediatePos = centre;
        TarPos = end;
        fTime = strTime;
        fAnimSpd = animSpd;
        fstrtWidth = strtWidth;
        fstrtHeight = strtHeight;
        fcenterWidth = centerWidth;
        fcenterHeight = centerHeight;
        fendWidth = endWidth;
        fendHeight = endHeight;

        textToDisplay = text;
        textColor = textcolor;
        fFontSize = fontsize;

        isWordFinding = true;
    }
}
