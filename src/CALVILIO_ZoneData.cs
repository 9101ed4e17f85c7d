
/// <summary>
/// A start path of a zone and the direction it is run in.
/// </summary>
public class CALVILIO_ZoneData
{
    public int nPathID;
    public bool bIsReverse;

    public CALVILIO_ZoneData(int pathID, bool isReverse)
    {
        nPathID = pathID;
        bIsReverse = isReverse;
    }
}
