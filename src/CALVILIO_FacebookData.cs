/// <summary>
/// Holds a user's ID, name and total score; the constructor takes name first, ID last.
/// </summary>
public class CALVILIO_FacebookData
{
    public string userID;
    public string UserName;
    public long nUserTotScore;

    public CALVILIO_FacebookData(string Name, long TotScore, string uID)
    {
        UserName = Name;
        nUserTotScore = TotScore;
        userID = uID;
    }
}
