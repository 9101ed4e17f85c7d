/*
 * Extension methods on a Photon Player that read and write its custom properties under the keys
 * name, score, isPlaying, isComplete, isFailed and localid, plus the room-wide values gametime,
 * levelNum and SeedNum. Each setter sends a one-entry Photon Hashtable through
 * SetCustomProperties. Each player getter falls back to a default when its key is absent. The room
 * methods ignore the player they are called on and act on PhotonNetwork.CurrentRoom, so a room
 * must already be joined.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Pun.UtilityScripts;
using Photon.Realtime;
using UnityEngine;



public static class ScoreExtensions
{
    public static void Set_MP_PlayerName(this Player player, string newName)
    {

        Hashtable hasData = new Hashtable();
        hasData["name"] = newName;

        player.SetCustomProperties(hasData);
    }

    public static void Set_MP_PlayerScore(this Player player, int newScore)
    {
        Hashtable hasData = new Hashtable();
        hasData["score"] = newScore;

        player.SetCustomProperties(hasData);

    }

    public static void Set_MP_PlayerPlayingStatus(this Player player, bool isPlaying)
    {
        Hashtable hasData = new Hashtable();
        hasData["isPlaying"] = isPlaying;

        player.SetCustomProperties(hasData);
    }


    public static void Set_MP_PlayerCompletedStatus(this Player player, bool isCompleted)
    {
        Hashtable hasData = new Hashtable();
        hasData["isComplete"] = isCompleted;

        player.SetCustomProperties(hasData);
    }

    public static void Set_MP_PlayerMissionFailed(this Player player, bool isFailed)
    {
        Hashtable hasData = new Hashtable();
        hasData["isFailed"] = isFailed;

        player.SetCustomProperties(hasData);
    }

    public static void Set_MP_PlayerLocalId(this Player player, int id)
    {
        Hashtable hasData = new Hashtable();
        hasData["localid"] = id;

        player.SetCustomProperties(hasData);
    }




    /// <summary>
    /// Stores nCurrentScore under score as given, replacing the old value rather than adding to it,
    /// the same as Set_MP_PlayerScore.
    /// </summary>
    public static void AddScore(this Player player, int nCurrentScore)
    {
        Hashtable hasData = new Hashtable();
             
        hasData["score"] = nCurrentScore;

        player.SetCustomProperties(hasData);
    }

    public static int GetScore(this Player player)
    {
        // A missing key gives 0; a stored value that is not a boxed int makes the cast throw.
        if (player.CustomProperties.TryGetValue("score", out object newScore))
        {
            return (int)newScore;
        }
        return 0;
    }
    public static string Get_MP_PlayerName(this Player player)
    {
        if (player.CustomProperties.TryGetValue("name", out object newName))
        {
            return (string)newName;
        }
        return "player";
    }

    public static bool Get_MP_PlayerIsPlaying(this Player player)
    {
        // && casts only when the key exists, so an unset flag reads false; the other two bool
        // getters follow the same pattern.
        return player.CustomProperties.TryGetValue("isPlaying", out object isPlaying) && (bool)isPlaying;
    }
    public static bool Get_MP_PlayerCompleted(this Player player)
    {
        return player.CustomProperties.TryGetValue("isComplete", out object isCompleted) && (bool)isCompleted;
    }

    public static bool Get_MP_PlayerMissionFailed(this Player player)
    {
        return player.CustomProperties.TryGetValue("isFailed", out object isFailed) && (bool)isFailed;
    }

    public static int Get_MP_PlayerLocalId(this Player player)
    {
        if (player.CustomProperties.TryGetValue("localid", out object localid))
        {
            return (int)localid;
        }
        // -1 marks that no local ID has been set.
        return -1;
    }

    public static void setMPGameTime(this Player player)
    {
        int gameTiming = CALVILIO_GameView.pMultiplayerManager.MP_GameTimingVal();
        PhotonNetwork.CurrentRoom.SetCustomProperties(new Hashtable { { "gametime", gameTiming } });
    }
    public static int getMPGameTime(this Player player)
    {
        // Reads the key directly, so it expects setMPGameTime to have stored it first; the same
        // holds for levelNum and SeedNum.
        return (int)(PhotonNetwork.CurrentRoom.CustomProperties["gametime"]);

    }

    public static int getMPLevelData(this Player player)
    {
        return (int)(PhotonNetwork.CurrentRoom.CustomProperties["levelNum"]);
    }
    public static void setMPLevelData(this Player player)
    {
        int levelData = CALVILIO_GameView.MP_ModeProbData();
        PhotonNetwork.CurrentRoom.SetCustomProperties(new Hashtable { { "levelNum", levelData } });
    }
    public static int getMPRoomCreationTime(this Player player)
    {
        return (int)(PhotonNetwork.CurrentRoom.CustomProperties["SeedNum"]);

    }

    public static void setMPRoomCreationTime(this Player player)
    {
        // Stores Photon server time in whole seconds, with the cast dropping the fraction: 1234.87
        // becomes 1234.
        PhotonNetwork.CurrentRoom.SetCustomProperties(new Hashtable { { "SeedNum", (int)PhotonNetwork.Time } });
    }
}
