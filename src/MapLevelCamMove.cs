using UnityEngine;

/// <summary>
/// The map screen's camera intro. bMapScreenStartAnim is true while the intro runs towards the
/// current level; MapAPI then keeps this loop's numbers on the first map buttons.
/// </summary>
public class MapLevelCamMove : MonoBehaviour
{
    public static bool bMapScreenStartAnim = false;
}
