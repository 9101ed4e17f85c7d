
/// <summary>
/// Special power ids. Power objects are named by their id, so the values are the ids.
/// </summary>
public enum CALVILIO_SpecialPowers
{
    E_900_Magnet = 900,
    E_901_500ml_BOX = 901,
    E_902_30ml_BOX = 902,
    E_903_Coin2X = 903,
    E_904_Coin3X = 904,
    E_905_Bomb_Crate = 905,
    E_906_SuicideBomber = 906,
    E_907_Shield = 907,
    E_908_SpeedInc = 908,
    E_909_SpeedDec = 909
}
