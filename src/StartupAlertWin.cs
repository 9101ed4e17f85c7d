
/// <summary>
/// The start-up alerts, by alert id (their names are the analytics labels). Ids 1 to 4 are the
/// purchase offers; the order follows their remote config keys.
/// </summary>
public enum StartupAlertWin
{
    FB,
    Key,
    Life,
    Coin,
    Combo
}
