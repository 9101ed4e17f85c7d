using System;
using UnityEngine;

/// <summary>
/// Builds the mission, daily-challenge and multiplayer levels. A level's type (0 collect, 1
/// challenge, 2 catch, 3 word, 4 bring back, 5 multiple collection, 6 MP chase) and sub-index
/// come from the tables of the hero; the hazards and targets grow with the difficulty, which
/// rises with the mission id and the sub-index. Every draw goes through
/// CALVILIO_GameView.RandomValueGen_Obj with the seeded generator, so multiplayer peers build the
/// same level.
/// </summary>
public class CALVILIO_LevelGenerator
{
    static string[] Words = { "CAT", "BAG", "RUN", "COIN", "CASH", "GOLD", "THIEF", "CHASE", "MONEY", "POLICE", "ROBBER", "JEWELS", "CAPTURE", "BANDITS" };

    int rnd(int min, int max)
    {
        return CALVILIO_GameView.RandomValueGen_Obj(min, max, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_Hero, "sysRandomWithSeed_Hero");
    }

    /// <summary>
    /// The hand-set levels 5 to 34: the easy end of the scale, difficulty 0 to 0.3.
    /// </summary>
    public CALVILIO_Missions StarterLevelDatas(int missionID, int type, int sub)
    {
        return build(missionID, type, sub, 0.3f * missionID / 35f);
    }

    /// <summary>
    /// Generated levels; without a type and sub-index both are drawn.
    /// </summary>
    public CALVILIO_Missions LevelGenerationDatas(int missionID, int type = -1, int sub = -1)
    {
        if (type == -1)
        {
            type = rnd(0, 6);
            sub = rnd(0, 5);
        }
        return build(missionID, type, sub, Mathf.Clamp01(0.3f + (missionID - 35) / 200f));
    }

    public CALVILIO_Missions LevelGenerationDatas_DailyChallenge(int index, int type, int sub)
    {
        return build(index, type, sub, Mathf.Clamp01(0.3f + index / 100f));
    }

    public CALVILIO_Missions StarterLevelDatas_Multiplayer(int missionID, int type, int sub)
    {
        return multiplayer(build(missionID, type, sub, 0.3f * missionID / 35f));
    }

    /// <summary>
    /// Without a type and sub-index both are drawn, the type from the MP types 0, 1, 3 and 6.
    /// </summary>
    public CALVILIO_Missions LevelGenerationDatas_Multiplayer(int missionID, int type, int sub)
    {
        if (type == -1)
        {
            type = new int[] { 0, 1, 3, 6 }[rnd(0, 4)];
            sub = rnd(0, 5);
        }
        else if (type == 2)
        {
            type = 6; // multiplayer has no catch: the table's 2 stands for the chase
        }
        return multiplayer(build(missionID, type, sub, Mathf.Clamp01(0.3f + (missionID - 35) / 200f)));
    }

    // Every peer gets five words of the word length.
    CALVILIO_Missions multiplayer(CALVILIO_Missions m)
    {
        for (int i = 0; i < m.MP_WordTobeFind.Length; i++)
        {
            m.MP_WordTobeFind[i] = i == 0 && m.WordTobeFind != null ? m.WordTobeFind : pickWord(m.WordTobeFind == null ? 4 : m.WordTobeFind.Length);
        }
        return m;
    }

    string pickWord(int length)
    {
        int n = 0;
        foreach (string w in Words)
            if (w.Length == length) n++;
        int k = rnd(0, n);
        foreach (string w in Words)
            if (w.Length == length && k-- == 0) return w;
        return Words[0];
    }

    /// <summary>
    /// d is the difficulty, 0 to 1, raised by 0.05 a sub-index.
    /// </summary>
    CALVILIO_Missions build(int missionID, int type, int sub, float d)
    {
        d = Mathf.Clamp01(d + sub * 0.05f);
        CALVILIO_Missions m = new CALVILIO_Missions();
        m.nMissionType = type;
        m.nBaseLevelIdx = sub;
        m.nZoneID = rnd(0, CALVILIO_Constants.nZoneCount);
        m.nHeroIdx = CALVILIO_GameView.pHero.nHeroIndex;
        m.bIsAiPlayerNeed = type == 1 || type == 2 || type == 6;
        m.nAIplayerIdx = (missionID / 5) % 10;

        m.nStaticObjEnablingInPathVal = (int)(20 + 60 * d);
        m.StaticObjPlacingDifficulty = (int)(20 + 60 * d);
        m.nDynamicObjPlacingProb = (int)(30 + 50 * d);
        m.nSurpriseplayerProb = (int)(10 + 40 * d);
        m.nSplPowersProb = 10;
        m.nVehicleProb = (int)(10 + 50 * d);
        m.nKickThrowAdjVal = 1f;
        m.nSpl_Pos_AdjVal = 2;
        m.nSpl_Neg_AdjVal = 2 + (int)(6 * d);
        m.nCoinPlacingProb = 50;
        m.HeroStartEnergy = (int)(100 - 40 * d);
        m.EnemyStartEnergy = (int)(60 + 40 * d);
        m.fCollectionItem_MissingProb = 0.1f + 0.3f * d;
        m.fChallengeCrossedProb = 0.1f + 0.3f * d;
        m.spdFactor = 1f;

        switch (type)
        {
            case 0:
                m.nCollectionInnerItemType = sub;
                m.nTargetCount = 40 + 10 * sub + (int)(60 * d);
                m.fMinDistBtwCollectionObj = 1f;
                m.nCollectionItemPlacingProb = (int)(100 - 50 * d);
                break;
            case 1:
            case 6:
                // 0 ball, 1 bottle, 2 hurdles, 3 boxes.
                m.nChallengesInnerItemType = sub % 4;
                m.nChallengeItem_BaseProb = 50;
                m.nChallengeItem_DiffProb = 50;
                m.nTargetCount = 3 + (int)(7 * d);
                break;
            case 2:
                // 0 catch within seconds, 1 within metres, 2 plain catch.
                m.nCatchingInnerItemType = sub % 3;
                m.nTargetCount = m.nCatchingInnerItemType == 0 ? (int)(120 - 60 * d) : (m.nCatchingInnerItemType == 1 ? (int)(1000 - 500 * d) : 0);
                break;
            case 3:
                m.WordTobeFind = pickWord(3 + (int)(4 * d));
                m.nTargetCount = m.WordTobeFind.Length;
                m.nWF_OringinalCharPlacingProb = (int)(60 - 30 * d);
                m.nWF_NoOfCharPer_20Meters = 3;
                break;
            case 4:
                m.nBringBackItemInnerType = (missionID + sub) % 7;
                m.fBringBackitem_AbsDistfrmStrt = 200 + (int)(600 * d);
                break;
            case 5:
                // Columns: item id, spawn weight (adding up to 100), target, min distance, placing probability.
                m.nNumOfMultipleCollection = 2 + sub % 2;
                for (int i = 0; i < m.nNumOfMultipleCollection; i++)
                {
                    m.nMultipleCollectionDatas[i, 0] = i + 1;
                    m.nMultipleCollectionDatas[i, 1] = i == 0 ? 100 - (m.nNumOfMultipleCollection - 1) * (100 / m.nNumOfMultipleCollection) : 100 / m.nNumOfMultipleCollection;
                    m.nMultipleCollectionDatas[i, 2] = 10 + (int)(20 * d);
                    m.nMultipleCollectionDatas[i, 3] = 1;
                    m.nMultipleCollectionDatas[i, 4] = (int)(100 - 40 * d);
                }
                break;
        }
        return m;
    }

    /// <summary>
    /// Makes a level that keeps failing easier: the hazards and the target drop by a tenth.
    /// </summary>
    public void Level_Prob_Decrement(ref CALVILIO_Missions m)
    {
        m.nStaticObjEnablingInPathVal = m.nStaticObjEnablingInPathVal * 9 / 10;
        m.StaticObjPlacingDifficulty = m.StaticObjPlacingDifficulty * 9 / 10;
        m.nDynamicObjPlacingProb = Math.Max(1, m.nDynamicObjPlacingProb * 9 / 10);
        m.nSurpriseplayerProb = m.nSurpriseplayerProb * 9 / 10;
        m.nVehicleProb = m.nVehicleProb * 9 / 10;
        m.nSpl_Neg_AdjVal = Math.Max(1, m.nSpl_Neg_AdjVal - 1);
        if (m.nMissionType != 3 && m.nMissionType != 2)
        {
            m.nTargetCount = Math.Max(1, m.nTargetCount * 9 / 10);
        }
        if (m.nMissionType == 5)
        {
            for (int i = 0; i < m.nNumOfMultipleCollection; i++)
                m.nMultipleCollectionDatas[i, 2] = Math.Max(1, m.nMultipleCollectionDatas[i, 2] * 9 / 10);
        }
    }

    /// <summary>
    /// JSON can't hold the 2-D array, so it is kept as comma-separated rows.
    /// </summary>
    public void ConvertArrayToString(ref CALVILIO_Missions m)
    {
        m.pMultipleCollectionDatasString = string.Empty;
        foreach (int v in m.nMultipleCollectionDatas)
        {
            m.pMultipleCollectionDatasString += v + ",";
        }
    }

    public void GetArrayFromString(ref CALVILIO_Missions m)
    {
        int nCols = Enum.GetNames(typeof(MultipleCollectionDetails)).Length;
        m.nMultipleCollectionDatas = new int[3, nCols];
        if (string.IsNullOrEmpty(m.pMultipleCollectionDatasString))
        {
            return;
        }
        string[] values = m.pMultipleCollectionDatasString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < values.Length && i < 3 * nCols; i++)
        {
            m.nMultipleCollectionDatas[i / nCols, i % nCols] = int.Parse(values[i]);
        }
    }
}
