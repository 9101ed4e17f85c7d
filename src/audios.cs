
/// <summary>
/// Game event sounds, as slots of the hero's sound clip array.
/// </summary>
public enum audios
{
    Pickup_ID = SoundIdx.iPowerPickup,
    BottleCrack_ID = SoundIdx.iGlassBreaking,
    GlassBurst_ID = SoundIdx.iGlassBreaking,
    Bat_Hit_ID = SoundIdx.iGotHitSound_barrel,
    Enemy_ID = SoundIdx.iGotHitSound_Wood_1,
    Enemy3_ID = SoundIdx.iCharacterSwipeSound,
    Decoy_ID = SoundIdx.iSmokeBomb,
    Enemy_Explosion_ID = SoundIdx.iSmokeBomb,
    Level_Failed_ID = SoundIdx.iGetHitSound_car
}
