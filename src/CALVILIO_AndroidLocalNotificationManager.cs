using System;
using System.Collections.Generic;

/// <summary>
/// Local notifications: "come back" reminders after some days away, and a "lives full" note when
/// the lives have refilled. They are kept pending while the game runs, scheduled when it goes to
/// the background (onPause) and cleared when the player is back (onResume). This build has no
/// device notification service, so the schedule is kept here.
/// </summary>
public class CALVILIO_AndroidLocalNotificationManager
{
    static CALVILIO_AndroidLocalNotificationManager pInstance;

    private int[] nReminderDays = new int[0];
    private long nLifeFullSecs = -1;

    // Fire time and text of each scheduled notification.
    public List<KeyValuePair<DateTime, string>> scheduled = new List<KeyValuePair<DateTime, string>>();

    public static CALVILIO_AndroidLocalNotificationManager getInstance()
    {
        if (pInstance == null)
            pInstance = new CALVILIO_AndroidLocalNotificationManager();
        return pInstance;
    }

    public void setGameNotification(int nDays1, int nDays2, int nDays3)
    {
        nReminderDays = new int[] { nDays1, nDays2, nDays3 };
    }

    /// <summary>
    /// seconds until every life is back.
    /// </summary>
    public void setLifeNotification(long seconds)
    {
        nLifeFullSecs = seconds;
    }

    public void cancelLifeNotification()
    {
        nLifeFullSecs = -1;
    }

    public void onPause()
    {
        scheduled.Clear();
        DateTime now = DateTime.Now;
        for (int i = 0; i < nReminderDays.Length; i++)
            scheduled.Add(new KeyValuePair<DateTime, string>(now.AddDays(nReminderDays[i]), i == 0 ? CALVILIO_Constants.NewMissionsAwaitingYou : CALVILIO_Constants.PlayUniqueMissionByExploringTown));
        if (nLifeFullSecs > 0)
            scheduled.Add(new KeyValuePair<DateTime, string>(now.AddSeconds(nLifeFullSecs), CALVILIO_Constants.LifeFull));
    }

    /// <summary>
    /// The player is back, so nothing scheduled stays.
    /// </summary>
    public void onResume()
    {
        scheduled.Clear();
    }
}
