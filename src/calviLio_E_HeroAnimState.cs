
/// <summary>
/// Hero animation states (CALVILIO_AnimStatesCntrler.nHeroAnimState).
/// </summary>
public enum calviLio_E_HeroAnimState
{
    GameOver = 7
}
