using System;
using System.Globalization;

/// <summary>
/// Lives regenerate one per interval while below the given count; bought or gifted lives may
/// go above it. The count and the date of the last added life are kept in the two preference
/// keys given to the constructor.
/// </summary>
public class CALVILIO_LifeCalc
{
    int nRespawnIntervalSecs;
    int nTotalGivenLife;
    string sKey_LifeCount;
    string sKey_LastAddedTime;
    int nCurrentLife;
    DateTime lastAddedTime;

    /// <summary>
    /// respawnMinutes: minutes per regenerated life; totalGivenLife: the count regeneration fills up to.
    /// A first run starts with the lives full.
    /// </summary>
    public CALVILIO_LifeCalc(int respawnMinutes, int totalGivenLife, string keyLifeCount, string keyLastAddedTime)
    {
        nRespawnIntervalSecs = respawnMinutes * 60;
        nTotalGivenLife = totalGivenLife;
        sKey_LifeCount = keyLifeCount;
        sKey_LastAddedTime = keyLastAddedTime;

        nCurrentLife = CALVILIO_Preference.getInstance()._Get<int>(sKey_LifeCount, nTotalGivenLife);
        string sDate = CALVILIO_Preference.getInstance()._Get<string>(sKey_LastAddedTime, string.Empty);
        if (sDate.Length > 0)
        {
            lastAddedTime = DateTime.Parse(sDate, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }
        else
        {
            setLastLifeAddedTime();
        }
    }

    public int getCurrentLifeCount()
    {
        return nCurrentLife;
    }

    public int getTotalGivenLifeCount()
    {
        return nTotalGivenLife;
    }

    /// <summary>
    /// Lives still to regenerate before the count is full again.
    /// </summary>
    public int getRemainingLifeCount()
    {
        return Math.Max(0, nTotalGivenLife - nCurrentLife);
    }

    /// <summary>
    /// Seconds per regenerated life.
    /// </summary>
    public int getEachLife_RespawnInterval()
    {
        return nRespawnIntervalSecs;
    }

    public void forceAddLifeCount(int count)
    {
        nCurrentLife += count;
        saveLifeCount();
    }

    /// <summary>
    /// When the lives drop from full, the regeneration timer starts now.
    /// </summary>
    public void decreaseLifeCount(int count)
    {
        if (nCurrentLife >= nTotalGivenLife)
        {
            setLastLifeAddedTime();
        }
        nCurrentLife = Math.Max(0, nCurrentLife - count);
        saveLifeCount();
    }

    public void setLastLifeAddedTime()
    {
        lastAddedTime = DateTime.UtcNow;
        CALVILIO_Preference.getInstance()._Set<string>(sKey_LastAddedTime, lastAddedTime.ToString("o", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Called every frame: while below the given count, adds one life for each whole interval
    /// passed since the last added life and moves that time on by the intervals used.
    /// </summary>
    public void lifeAddingProcessCalc()
    {
        if (nCurrentLife >= nTotalGivenLife)
        {
            return;
        }
        int nIntervals = (int)((DateTime.UtcNow - lastAddedTime).TotalSeconds / nRespawnIntervalSecs);
        if (nIntervals <= 0)
        {
            return;
        }
        nCurrentLife = Math.Min(nTotalGivenLife, nCurrentLife + nIntervals);
        lastAddedTime = lastAddedTime.AddSeconds(nIntervals * nRespawnIntervalSecs);
        CALVILIO_Preference.getInstance()._Set<string>(sKey_LastAddedTime, lastAddedTime.ToString("o", CultureInfo.InvariantCulture));
        saveLifeCount();
    }

    void saveLifeCount()
    {
        CALVILIO_Preference.getInstance()._Set<int>(sKey_LifeCount, nCurrentLife);
    }
}
