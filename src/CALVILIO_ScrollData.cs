using UnityEngine;

/// <summary>
/// One leaderboard row of the chase and mission end screens. Rank and Score are kept as text;
/// Rank is parsed back to an int when deciding whether "me" needs the extra dot row.
/// </summary>
public class CALVILIO_ScrollData
{
    public string Id;
    public string Name;
    public string Rank;
    public string Score;
    public Texture2D pTexture;

}
