/*
 * Draws the text in layers with IMGUI: an optional shadow copy first, then outline copies around
 * the rect, then the text itself, so each later draw covers the earlier ones; fonts are loaded
 * once per path and reused.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An IMGUI label with an outline and a drop shadow.
/// </summary>
public class CALVILIO_Lable
{
    /// <summary>
    /// Fonts from Resources keyed by path; a path that fails to load stays cached as null.
    /// </summary>
    Dictionary<string, Font> fonts = new Dictionary<string, Font>();

    public void DrawLable(Rect rect, string text, string fontPath, int fontSize, TextAnchor anchor, bool wordWrap, Color textColor, int outlineSize, Color outlineColor, Vector2 outlineOffset, Color shadowColor, int shadowSize, Vector2 shadowOffset)
    {
        if (!fonts.ContainsKey(fontPath))
        {
            fonts[fontPath] = Resources.Load<Font>(fontPath);
        }
        GUIStyle style = new GUIStyle();
        style.font = fonts[fontPath];
        style.fontSize = fontSize;
        style.alignment = anchor;
        style.wordWrap = wordWrap;

        if (shadowSize > 0)
        {
            style.normal.textColor = shadowColor;
            // The shadow moves by shadowSize on both axes on top of shadowOffset.
            GUI.Label(new Rect(rect.x + shadowOffset.x + shadowSize, rect.y + shadowOffset.y + shadowSize, rect.width, rect.height), text, style);
        }
        style.normal.textColor = outlineColor;
        // With outlineSize 2, x and y each step through -2, 0 and 2, giving eight copies with the
        // centre skipped; with 0 the only pass is the skipped centre, so no outline is drawn.
        for (int x = -outlineSize; x <= outlineSize; x += outlineSize > 0 ? outlineSize : 1)
        {
            for (int y = -outlineSize; y <= outlineSize; y += outlineSize > 0 ? outlineSize : 1)
            {
                if (x != 0 || y != 0)
                    GUI.Label(new Rect(rect.x + x + outlineOffset.x, rect.y + y + outlineOffset.y, rect.width, rect.height), text, style);
            }
        }
        style.normal.textColor = textColor;
        GUI.Label(rect, text, style);
    }
}
