/*
 * Keeps a dictionary from string keys to playerInfo values and a change counter, and exposes both
 * through two getters.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Pun.UtilityScripts;
using Photon.Realtime;
using System.Collections.Generic;

public class MP_ScoreManager
{
    private Dictionary<string, playerInfo> playerScores;

    private int changeCounter;
    public MP_ScoreManager()
    {
        playerScores = new Dictionary<string, playerInfo>();

    }
    public int GetChangeCounter()
    {
        return (changeCounter);
    }

    /// <summary>
    /// Returns the dictionary itself, so changes made by the caller show up here too.
    /// </summary>
    public Dictionary<string, playerInfo> getPlayerData()
    {
        return playerScores;
    }
}
