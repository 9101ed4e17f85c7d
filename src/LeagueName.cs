
/// <summary>
/// The nine multiplayer leagues, lowest first; the league tables have one row per name.
/// </summary>
public enum LeagueName
{
    Rookie,
    RunnerTrainee,
    ProRunner,
    AgileSprinter,
    VeteranCatcher,
    ThiefBuster,
    MasterChaser,
    ChaseLegend,
    WorldChampion
}
