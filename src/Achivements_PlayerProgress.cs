/*
 * Declares two enums with implicit values: achievement kinds start at None (0), and energy-level
 * members run from GT_90 (0) down to GT_0 (4).
 */
using UnityEngine;

using Random = UnityEngine.Random;

enum Achivements_Type
{
    None,
    AchiveMissionsCmplt,
    AchiveChaseScore,
    AchiveMissionsScore,
    AchiveChaseCatchRobber,
    AchiveMissionsStars,
    AchiveGameObjectsUsed,
    AchiveTopScoreList,
    AchiveBoosters
}

enum AIPlayerEnergyLevel
{
    EnergyLevel_GT_90,
    EnergyLevel_GT_70,
    EnergyLevel_GT_50,
    EnergyLevel_GT_25,
    EnergyLevel_GT_0
}
