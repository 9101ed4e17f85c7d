
/// <summary>
/// Despite the name, one friend's record: the name shown in lists and the friend's score.
/// </summary>
public class FBFriendInfoList
{
    public string userName;
    public long userScore;
}
