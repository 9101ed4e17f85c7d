/*
 * Static values shared through the class name: bar heights, a position and a table of offsets.
 */
using UnityEngine;

public class MP_Line
{
    public static float nBarUpdateHeight = 0;
    public static float nBarInitHeight = 100;
    public static float nBarHeight = 200;
    public static float fCurrentPosition = 0.0f;
    public static float nTotalHeight = 200.0f;

    /// <summary>
    /// Row n-1 holds n offsets 50 apart and symmetric about 0; for example, the fourth row is -75,
    /// -25, 25, 75. Only the first row, 15, breaks this pattern.
    /// </summary>
    public static int[][] arr_Baseline = new int[][]
    {
         new int[]{15},
         new int[]{-25,25},
         new int[]{-50,0,50},
         new int[]{-75,-25,25,75},
         new int[]{-100,-50,0,50,100},
         new int[]{-125,-75,-25,25,75,125}
    };
}
