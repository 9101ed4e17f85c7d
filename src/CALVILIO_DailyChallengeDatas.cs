using System;

/// <summary>
/// One daily challenge: the day it belongs to, its mission text, its reward (type 0 coins,
/// 1 keys, 2 lives, with the amount) and whether it is finished. Saved with JsonUtility.
/// </summary>
[Serializable]
public class CALVILIO_DailyChallengeDatas
{
    public int nDay;
    public string sMissionInfo;
    public int nRewardType;
    public int nRewardValue;
    public bool bFinished;

    public CALVILIO_DailyChallengeDatas()
    {
    }

    public CALVILIO_DailyChallengeDatas(int day, string missionInfo, int rewardType, int rewardValue)
    {
        nDay = day;
        sMissionInfo = missionInfo;
        nRewardType = rewardType;
        nRewardValue = rewardValue;
    }
}
