/*
 * Wraps Google Play Games sign-in, leaderboards and achievements behind Unity's Social API, with a
 * shared instance available from getInstance. Constructing it activates Play Games and immediately
 * starts an authentication attempt. A successful sign-in is remembered in a preference, which
 * switches off the sign-in prompt counting. Score and achievement reports are sent only while the
 * local user is authenticated.
 */
using System;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine;
using System.Security.Cryptography;

public class CALVILIO_LeaderboardAchievements {
    /// <summary>
    /// The first key is set to 1 after a successful sign-in. The second counts calls to
    /// isGpluseSigninChecking made while the user is signed out.
    /// </summary>
    private string KEY_LEADERBOARD_SIGNIN = "kleaderboardachivementsignin";
    private string KEY_GAME_LAUNCHES_GPLUS_SIGN_IN_ALERT = "kgamelunchgplusesignin";

    /// <summary>
    /// Set to true once an authentication attempt has been handled. LeaderAchivLogin sets it inside
    /// the callback, and LeaderAchivLoginOnStart sets it before authenticating.
    /// </summary>
    public bool isGameCenterProcessed = false;
    public static CALVILIO_LeaderboardAchievements pLeaderBoardObj = null;
    bool bShowSignInAlert = false;
    public double gameCenterProcessStartTime = 0f;

    public CALVILIO_LeaderboardAchievements() {

        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        GooglePlayGames.PlayGamesPlatform.Activate();
        LeaderAchivLogin();
    }

    /// <summary>
    /// Creates the shared instance on the first call, which also activates Play Games and starts a
    /// sign-in.
    /// </summary>
    public static CALVILIO_LeaderboardAchievements getInstance() {
        if(pLeaderBoardObj==null) {
            pLeaderBoardObj = new CALVILIO_LeaderboardAchievements();
        }
        return pLeaderBoardObj;
    }


    #region  Golf_GooglePayApi
    // ================= LEADERBOARD ====================
    public bool isGpluseSigninChecking() {
        // While signed out and never signed in, each call increments the stored counter and asks
        // for the prompt when the count before incrementing is 0, 5, 10, 15 or 20. For example, a
        // stored 5 returns true and saves 6, and a stored 6 returns false and saves 7. After a
        // past successful sign-in, the previous result is returned unchanged.
        if(isLogInSucess()){
            bShowSignInAlert = false;
        }
        else {
            if(CALVILIO_Preference.getInstance()._Get<int>(KEY_LEADERBOARD_SIGNIN, 0) == 0) {
                int iGamesLuanch = CALVILIO_Preference.getInstance()._Get<int>(KEY_GAME_LAUNCHES_GPLUS_SIGN_IN_ALERT, 0);
                if(iGamesLuanch <= 21 && (iGamesLuanch%5) == 0) {
                    bShowSignInAlert = true;
                
                    CALVILIO_Preference.getInstance()._Set<int>(KEY_GAME_LAUNCHES_GPLUS_SIGN_IN_ALERT, ++iGamesLuanch);
                }
                else {
                    bShowSignInAlert = false;

                    CALVILIO_Preference.getInstance()._Set<int>(KEY_GAME_LAUNCHES_GPLUS_SIGN_IN_ALERT, ++iGamesLuanch);
                }
                    
            }
        }
                  
        return bShowSignInAlert;
    
    }

    public bool isLogInSucess()
    {
        return Social.localUser.authenticated;
    }

    public void LeaderAchivLogin()
    {
        try{  
            if(!Social.localUser.authenticated) {
                // The flag is set only when this callback runs, and it is not set at all when the
                // user is already authenticated.
                Social.localUser.Authenticate((bool sucess) => { 
                    isGameCenterProcessed = true;
                    if(sucess)
                        CALVILIO_Preference.getInstance()._Set<int>(KEY_LEADERBOARD_SIGNIN, 1);
                });
            }
        }
        catch(Exception exc) {
        }
    }

    public void LeaderAchivLoginOnStart()
    {
        try{
            // The flag is set before authenticating, so it is true even while the attempt is still
            // pending.
            isGameCenterProcessed = true;
            if(!Social.localUser.authenticated) {
                Social.localUser.Authenticate((bool sucess) => { 
                    if(sucess)
                        CALVILIO_Preference.getInstance()._Set<int>(KEY_LEADERBOARD_SIGNIN, 1);
                });
            }
        }
        catch(Exception exc) {
        }
    }



    /// <summary>
    /// Raises the on show leader board event.
    /// </summary>
    public void OnShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Raises the on show achievements event.
    /// </summary>
    public void OnShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    /// <summary>
    /// Raises the on complete achievements event.
    /// </summary>
    /// <param name="achivmentId">Achivment identifier.</param>
    /// <param name="progress">Progress.</param>
    public void OnCompleteAchievements(string achivmentId, double progress)
    {
        // Progress is reported only when the user is signed in; otherwise the call does nothing.
        // The callback ignores the result.
        if (Social.localUser.authenticated) {
            Social.ReportProgress(achivmentId,progress, (bool success) => {
                if(success)
                {
                }
                else
                {
                }
                
            });
        }
    }


    /// <summary>
    /// Raises the on add score to leaderbord event.
    /// </summary>
    /// <param name="leaderboardId">Leaderboard identifier.</param>
    /// <param name="score">Score.</param>
    public void OnAddScoreToLeaderBorad(string leaderboardId, long score)
    {
        // Uses the same guard as achievements: nothing is sent while signed out, and a failed
        // report is not retried.
        if (Social.localUser.authenticated) {
            Social.ReportScore(score, leaderboardId, (bool success) => {
                if(success)
                {
                }
                else
                {
                }
                
            });
        }
    }

    /// <summary>
    /// Signout Google play services on android.
    /// </summary>
    public void gpluseSignOut()
    {
        ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
    }

    #endregion   
    
}
