using UnityEngine;

/// <summary>
/// The start-up alert canvas. ChooseAlert picks the window (the alert id from
/// Select_startupAlertWinType, also the StartupAlertWin index) before the canvas is shown; when
/// the canvas is enabled only that window is active.
/// </summary>
public class StartUpAlerts : MonoBehaviour
{
    static int nAlertWinID;

    public static void ChooseAlert(int nAlertID)
    {
        nAlertWinID = nAlertID;
    }

    void OnEnable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == nAlertWinID);
        }
    }
}
