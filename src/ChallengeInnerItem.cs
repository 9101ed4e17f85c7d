
/// <summary>
/// Challenge kinds (CALVILIO_Missions.nChallengesInnerItemType) of a multiplayer chase mission.
/// </summary>
public enum ChallengeInnerItem
{
    e_KickBall = 0,
    e_ThrowBottle = 1,
    e_Jump = 2,
    e_Slide = 3
}
