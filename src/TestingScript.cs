/*
 * Provides debug actions as public methods, plus a label that shows two static values from the
 * game view every frame. The methods change shared static state in the game view, the constants,
 * the preferences and the network manager, not fields of this component. LevelUp either completes
 * the current chase mission or lowers the hero's energy meter and plays a hit animation. ClearData
 * clears saved data and quits, and HS_AddCoins fills keys, coins and lives. Each of the seven
 * score methods raises one player slot's score and then reruns the group swap logic.
 */
using CALVILIO_Constants_Names;
using CALVILIO_Utility_Classes;
using UnityEngine;
using TMPro;

using Random = UnityEngine.Random;

public class TestingScript : MonoBehaviour
{
    /// <summary>
    /// Label that Awake finds under the child FpsText and that Update rewrites every frame.
    /// </summary>
    TextMeshProUGUI fps;

    /// <summary>The script's constructor</summary>
    public TestingScript() { }

    // Use this for initialization
    void Awake()
    {
        // transform.Find returns null when no direct child is named FpsText, so GetComponent would
        // then throw and the label would never be set.
        fps = transform.Find("FpsText").GetComponent<TextMeshProUGUI>();
    }

    /// <summary>Controls the level up action in the gameGame View</summary>
    public void LevelUp()
    {
        // Chase missions are marked completed at once; every other game mode takes the else path
        // instead.
        if (CALVILIO_GameView.pHero.nGameMode == (int)egamemode.chaseMission)
        {
            CALVILIO_GameView.pHero.setData_MissionCompleted();
        }
        else
        {
            // Sets the energy meter to a fixed 0.52, then plays GameOverHit on animator layer 1,
            // the second argument of Animator.Play being the layer index.
            CALVILIO_GameView.pHero.PlayerObj.nEnergyMeter = 0.52f;
            CALVILIO_AnimStatesCntrler.HeroAnimator.Play("GameOverHit", 1);
        }
    }

    /// <summary>Controls the clear data action in the game View</summary>
    public void ClearData()
    {
        // FindGameObjectWithTag returns null when nothing is tagged Player, so this chain then
        // throws before clearData runs.
        CALVILIO_GameView pGmVw = GameObject.FindGameObjectWithTag("Player").GetComponent<CALVILIO_GameView>();
        pGmVw.clearData();
        // Application.Quit does nothing in the Unity editor, so there the scene keeps running
        // after the data is cleared.
        Application.Quit();
    }

    /// <summary>Per frame logic</summary>
    void Update() { fps.text = CALVILIO_GameView.pFps + CALVILIO_GameView.pSpdParams; }

    /// <summary>Controls the addition of coins to guy's total wallet</summary>
    public void HS_AddCoins()
    {
        // Each value is set on the static field first and then saved under its preference key, so
        // the running game and the stored data hold the same number.
        CALVILIO_Constants.nTotKeysCount = 99999;
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);

        CALVILIO_Constants.nTotNoOfCoins = 99999999;
        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);

        // Adds 100 through forceAddLifeCount on the hero's life calculator, after the keys and
        // coins are already saved.
        CALVILIO_GameView.pHero.pCalviLio_LifeCalc.forceAddLifeCount(100);
    }

    /////////TESTING////////
    public void addPlayerScore()
    {
        // bChangeAnim decides which value moves: when false, score and nNextScore are set to the
        // same new value; when true, only nNextScore grows and score keeps its old value.
        if (!CALVILIO_MP_NetworkManager.players[0].bChangeAnim)
        {
            // Time missions step by 1000 and all other mission types by 1; for example, a
            // time-mission score of 2500 becomes 3500, with nNextScore also 3500.
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
            {
                CALVILIO_MP_NetworkManager.players[0].score = CALVILIO_MP_NetworkManager.players[0].score + 1000;
                CALVILIO_MP_NetworkManager.players[0].nNextScore = CALVILIO_MP_NetworkManager.players[0].score;
            }
            else
            {
                CALVILIO_MP_NetworkManager.players[0].score = CALVILIO_MP_NetworkManager.players[0].score + 1;
                CALVILIO_MP_NetworkManager.players[0].nNextScore = CALVILIO_MP_NetworkManager.players[0].score;
            }
        }
        else
        {
            // While bChangeAnim is set, presses pile up on nNextScore: starting from score 10 and
            // nNextScore 10, two presses in a non-time mission give nNextScore 12 while score
            // stays 10.
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
                CALVILIO_MP_NetworkManager.players[0].nNextScore += 1000;
            else
                CALVILIO_MP_NetworkManager.players[0].nNextScore++;
        }
        // Runs after either branch, so each press is followed by exactly one pass of the group
        // swap logic.
        CALVILIO_GameView.MP_playerGroupSwapLogic();
    }

    /// <summary>
    /// Same steps as addPlayerScore applied to players[1]; players needs at least two entries or
    /// the index throws.
    /// </summary>
    public void addPlayerscore2()
    {
        
        if (!CALVILIO_MP_NetworkManager.players[1].bChangeAnim)
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
            {
                CALVILIO_MP_NetworkManager.players[1].score = CALVILIO_MP_NetworkManager.players[1].score + 1000;
                CALVILIO_MP_NetworkManager.players[1].nNextScore = CALVILIO_MP_NetworkManager.players[1].score;
            }
            else
            {
                CALVILIO_MP_NetworkManager.players[1].score = CALVILIO_MP_NetworkManager.players[1].score + 1;
                CALVILIO_MP_NetworkManager.players[1].nNextScore = CALVILIO_MP_NetworkManager.players[1].score;
            }
        }
        else
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
                CALVILIO_MP_NetworkManager.players[1].nNextScore += 1000;
            else
                CALVILIO_MP_NetworkManager.players[1].nNextScore++;
        }
        CALVILIO_GameView.MP_playerGroupSwapLogic();
    }

    /// <summary>
    /// Same steps for players[2]; players needs at least three entries.
    /// </summary>
    public void addPlayerscore3()
    {
        
        if (!CALVILIO_MP_NetworkManager.players[2].bChangeAnim)
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
            {
                CALVILIO_MP_NetworkManager.players[2].score = CALVILIO_MP_NetworkManager.players[2].score + 1000;
                CALVILIO_MP_NetworkManager.players[2].nNextScore = CALVILIO_MP_NetworkManager.players[2].score;
            }
            else
            {
                CALVILIO_MP_NetworkManager.players[2].score = CALVILIO_MP_NetworkManager.players[2].score + 1;
                CALVILIO_MP_NetworkManager.players[2].nNextScore = CALVILIO_MP_NetworkManager.players[2].score;
            }
        }
        else
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
                CALVILIO_MP_NetworkManager.players[2].nNextScore += 1000;
            else
                CALVILIO_MP_NetworkManager.players[2].nNextScore++;
        }
        CALVILIO_GameView.MP_playerGroupSwapLogic();
    }

    /// <summary>
    /// Same steps for players[3]; players needs at least four entries.
    /// </summary>
    public void addPlayerscore4()
    {
        
        if (!CALVILIO_MP_NetworkManager.players[3].bChangeAnim)
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
            {
                CALVILIO_MP_NetworkManager.players[3].score = CALVILIO_MP_NetworkManager.players[3].score + 1000;
                CALVILIO_MP_NetworkManager.players[3].nNextScore = CALVILIO_MP_NetworkManager.players[3].score;
            }
            else
            {
                CALVILIO_MP_NetworkManager.players[3].score = CALVILIO_MP_NetworkManager.players[3].score + 1;
                CALVILIO_MP_NetworkManager.players[3].nNextScore = CALVILIO_MP_NetworkManager.players[3].score;
            }
        }
        else
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
                CALVILIO_MP_NetworkManager.players[3].nNextScore += 1000;
            else
                CALVILIO_MP_NetworkManager.players[3].nNextScore++;
        }
        CALVILIO_GameView.MP_playerGroupSwapLogic();
    }

    /// <summary>
    /// Same steps for players[4]; players needs at least five entries.
    /// </summary>
    public void addPlayerscore5()
    {
        
        if (!CALVILIO_MP_NetworkManager.players[4].bChangeAnim)
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
            {
                CALVILIO_MP_NetworkManager.players[4].score = CALVILIO_MP_NetworkManager.players[4].score + 1000;
                CALVILIO_MP_NetworkManager.players[4].nNextScore = CALVILIO_MP_NetworkManager.players[4].score;
            }
            else
            {
                CALVILIO_MP_NetworkManager.players[4].score = CALVILIO_MP_NetworkManager.players[4].score + 1;
                CALVILIO_MP_NetworkManager.players[4].nNextScore = CALVILIO_MP_NetworkManager.players[4].score;
            }
        }
        else
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
                CALVILIO_MP_NetworkManager.players[4].nNextScore += 1000;
            else
                CALVILIO_MP_NetworkManager.players[4].nNextScore++;
        }
        CALVILIO_GameView.MP_playerGroupSwapLogic();
    }
    
    /// <summary>
    /// Same steps for players[5]; players needs at least six entries.
    /// </summary>
    public void addPlayerscore6()
    {
        
        if (!CALVILIO_MP_NetworkManager.players[5].bChangeAnim)
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
            {
                CALVILIO_MP_NetworkManager.players[5].score = CALVILIO_MP_NetworkManager.players[5].score + 1000;
                CALVILIO_MP_NetworkManager.players[5].nNextScore = CALVILIO_MP_NetworkManager.players[5].score;
            }
            else
            {
                CALVILIO_MP_NetworkManager.players[5].score = CALVILIO_MP_NetworkManager.players[5].score + 1;
                CALVILIO_MP_NetworkManager.players[5].nNextScore = CALVILIO_MP_NetworkManager.players[5].score;
            }
        }
        else
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
                CALVILIO_MP_NetworkManager.players[5].nNextScore += 1000;
            else
                CALVILIO_MP_NetworkManager.players[5].nNextScore++;
        }
        CALVILIO_GameView.MP_playerGroupSwapLogic();
    }
    
    /// <summary>
    /// Same steps for players[6], the highest slot these methods touch; players needs at least
    /// seven entries.
    /// </summary>
    public void addPlayerscore7()
    {
        
        if (!CALVILIO_MP_NetworkManager.players[6].bChangeAnim)
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
            {
                CALVILIO_MP_NetworkManager.players[6].score = CALVILIO_MP_NetworkManager.players[6].score + 1000;
                CALVILIO_MP_NetworkManager.players[6].nNextScore = CALVILIO_MP_NetworkManager.players[6].score;
            }
            else
            {
                CALVILIO_MP_NetworkManager.players[6].score = CALVILIO_MP_NetworkManager.players[6].score + 1;
                CALVILIO_MP_NetworkManager.players[6].nNextScore = CALVILIO_MP_NetworkManager.players[6].score;
            }
        }
        else
        {
            if (CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)eMissionType.TimeMissionMode)
                CALVILIO_MP_NetworkManager.players[6].nNextScore += 1000;
            else
                CALVILIO_MP_NetworkManager.players[6].nNextScore++;
        }
        // As in the other score methods, the swap logic runs whether or not bChangeAnim was set.
        CALVILIO_GameView.MP_playerGroupSwapLogic();
    }
}
