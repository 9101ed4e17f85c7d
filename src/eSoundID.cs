
/// <summary>
/// Menu sounds, as slots of the hero's sound clip array.
/// </summary>
public enum eSoundID
{
    SID_ClickingSound = SoundIdx.iButtonClick
}
