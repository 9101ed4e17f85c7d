/*
 * Caches Resources textures by path so each loads only once, for callers and for DrawTexture's
 * IMGUI drawing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texture cache keyed by Resources path.
/// </summary>
public class CALVILIO_Textures
{
    Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

    public Texture2D GetTexture(string key)
    {
        if (!textures.ContainsKey(key))
        {
            // A path with no texture stores null, so it is not loaded again.
            textures[key] = Resources.Load<Texture2D>(key);
        }
        return textures[key];
    }

    public void DrawTexture(string key, float x, float y, float w, float h)
    {
        GUI.DrawTexture(new Rect(x, y, w, h), GetTexture(key));
    }
}
