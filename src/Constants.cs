
/// <summary>
/// Settings of the mission end screen: leaderboard tabs, the screen it goes back to, its sound
/// slots and the ease type of its coin count-up.
/// </summary>
public static class Constants
{
    public const int GT_MODE_FRIENDS = 0;
    public const int GT_MODE_GLOBAL = 1;

    /// <summary>
    /// Screen mode of the level map.
    /// </summary>
    public const int GAMEVIEW_MAP = 9;

    /// <summary>
    /// Slots of the hero's sound clip array (SoundIdx): the looping coin count and the score tick.
    /// </summary>
    public const int EVENTSFX_CONTINUOUSCOINS = (int)SoundIdx.iScoreUp;
    public const int EVENTSFX_WOOSHFLYING = (int)SoundIdx.iLoopLevelComplete;

    /// <summary>
    /// Ease type of CALVILIO_Animator.easeFunctions; 0 is linear.
    /// </summary>
    public const int nTweenerFunction = 0;
}
