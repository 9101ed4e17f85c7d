using System;

/// <summary>
/// Per-robber record of chase attempts and catches, saved with JsonUtility (so the field names are
/// the stored keys and must not be renamed).
/// </summary>
[Serializable]
public class CALVILIO_CaughtDetails
{
    public string Name;
    public int nAttempts;
    public int nCaughtCount;

    public CALVILIO_CaughtDetails()
    {
    }

    public CALVILIO_CaughtDetails(string name, int attempts, int caughtCount)
    {
        Name = name;
        nAttempts = attempts;
        nCaughtCount = caughtCount;
    }
}
