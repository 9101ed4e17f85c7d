
/// <summary>
/// Which death animation GameOver_AnimationSelection plays: 1 fall back (hit on the head),
/// 2 spin (hit on the chest), 3 run to a stop; any other value the default one.
/// </summary>
public enum calviLio_E_ThreatAnimSelction
{
    AnimSelection_Decoy = 0,
    AnimSelection_Head = 1,
    AnimSelection_Chest = 2,
    AnimSelection_Map = 3
}
