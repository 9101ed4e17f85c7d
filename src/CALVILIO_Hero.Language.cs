using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using System;
using static CALVILIO_VehicleLane;
using static UnityEngine.Random;
using Random = UnityEngine.Random;
#if !IOS_SETTING
using Facebook.Unity;
#endif

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    public void MultiLanguageDataSel()
    {
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Language_Idx))
        {
            CALVILIO_GameView.selectedLanguage = int.Parse(CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_Language_Idx, "0"));
            currentLang = CALVILIO_GameView.sLanguages[CALVILIO_GameView.selectedLanguage];
        }
        else
        {
            int iSelectedLang = -1;

            for (int iLn = 0; iLn < CALVILIO_GameView.sLanguages.Length; iLn++)
            {
                if (Application.systemLanguage.ToString() == CALVILIO_GameView.sLanguages[iLn])
                {
                    iSelectedLang = iLn;
                    break;
                }
            }

            if (iSelectedLang >= 0)
            {
                CALVILIO_GameView.selectedLanguage = iSelectedLang;
                currentLang = CALVILIO_GameView.sLanguages[CALVILIO_GameView.selectedLanguage];
            }
            else
            {
                CALVILIO_GameView.selectedLanguage = 0;
                currentLang = CALVILIO_GameView.sLanguages[CALVILIO_GameView.selectedLanguage];
            }
        }
        xmlTextAsset = (TextAsset)Resources.Load("Info/TranslationDATAS", typeof(TextAsset));
        pCalvilioTranslator = new CALVILIO_Translator(xmlTextAsset.text, CALVILIO_GameView.sLanguages[CALVILIO_GameView.selectedLanguage], false);

        if (currentLang == "Japanese")
        {
            CALVILIO_GameView.bIsJapanese = true;
        }
        else
        {
            CALVILIO_GameView.bIsJapanese = false;
        }
        if (CALVILIO_GameView.selectedLanguage == 0)
        {
            CALVILIO_GameView.bIsEnglishLanguage = true;
        }
        else
        {
            CALVILIO_GameView.bIsEnglishLanguage = false;
        }
        CALVILIO_Constants.GetXCoins = pCalvilioTranslator.getString("GetXCoins");
        CALVILIO_Constants.Mail = pCalvilioTranslator.getString("Mail");
        CALVILIO_Constants.LuckyWheel = pCalvilioTranslator.getString("LuckyWheel");
        CALVILIO_Constants.Spin = pCalvilioTranslator.getString("Spin");
        CALVILIO_Constants.StoreLableName = pCalvilioTranslator.getString("StoreLableName");
        CALVILIO_Constants.ComboLableName = pCalvilioTranslator.getString("ComboLableName");
        CALVILIO_Constants.BoostLableName = pCalvilioTranslator.getString("BoostLableName");
        CALVILIO_Constants.FreeLableName = pCalvilioTranslator.getString("FreeLableName");
        CALVILIO_Constants.HomeScreen_MissionLableName = pCalvilioTranslator.getString("HomeScreen_MissionLableName");
        CALVILIO_Constants.HomeScreen_ChaseLableName = pCalvilioTranslator.getString("HomeScreen_ChaseLableName");
        CALVILIO_Constants.Complete5Levels = pCalvilioTranslator.getString("Complete5Levels");
        CALVILIO_Constants.New = pCalvilioTranslator.getString("New");
        CALVILIO_Constants.Music = pCalvilioTranslator.getString("Music");
        CALVILIO_Constants.Sound = pCalvilioTranslator.getString("Sound");
        CALVILIO_Constants.Settings = pCalvilioTranslator.getString("Settings");
        CALVILIO_Constants.MailBox = pCalvilioTranslator.getString("MailBox");
        CALVILIO_Constants.SendLife = pCalvilioTranslator.getString("SendLife");
        CALVILIO_Constants.AskLife = pCalvilioTranslator.getString("AskLife");
        CALVILIO_Constants.AllShare = pCalvilioTranslator.getString("AllShare");
        CALVILIO_Constants.HS_Shop_Name = pCalvilioTranslator.getString("HS_Shop_Name");
        CALVILIO_Constants.HS_Fconnect_Name = pCalvilioTranslator.getString("HS_Fconnect_Name");
        CALVILIO_Constants.HS_Menu_Name = pCalvilioTranslator.getString("HS_Menu_Name");
        CALVILIO_Constants.Notification = pCalvilioTranslator.getString("Notification");
        CALVILIO_Constants.RestorePurchase = pCalvilioTranslator.getString("RestorePurchase");
        CALVILIO_Constants.FbLogOut = pCalvilioTranslator.getString("FbLogOut");
        CALVILIO_Constants.FbConnect = pCalvilioTranslator.getString("FbConnect");
        CALVILIO_Constants.EditName = pCalvilioTranslator.getString("EditNickName");
        CALVILIO_Constants.AskFriends = pCalvilioTranslator.getString("AskFriends");
        CALVILIO_Constants.GetFree = pCalvilioTranslator.getString("GetFree");
        CALVILIO_Constants.Ask = pCalvilioTranslator.getString("Ask");
        CALVILIO_Constants.Accept = pCalvilioTranslator.getString("Accept");
        CALVILIO_Constants.CheckAll = pCalvilioTranslator.getString("CheckAll");
        CALVILIO_Constants.LoginFBContinue = pCalvilioTranslator.getString("LoginFBContinue");
        CALVILIO_Constants.NoNewMsgs = pCalvilioTranslator.getString("NoNewMsgs");
        CALVILIO_Constants.InviteAndAsk = pCalvilioTranslator.getString("InviteAndAsk");
        CALVILIO_Constants.EmptyFriendList = pCalvilioTranslator.getString("EmptyFriendList");
        CALVILIO_Constants.Facebook = pCalvilioTranslator.getString("Facebook");
        CALVILIO_Constants.Leaderboard = pCalvilioTranslator.getString("Leaderboard");
        CALVILIO_Constants.Friends = pCalvilioTranslator.getString("Friends");
        CALVILIO_Constants.World = pCalvilioTranslator.getString("World");
        CALVILIO_Constants.Topchase = pCalvilioTranslator.getString("Topchase");
        CALVILIO_Constants.Caught = pCalvilioTranslator.getString("Caught");
        CALVILIO_Constants.Retry = pCalvilioTranslator.getString("Retry");
        CALVILIO_Constants.Attempt = pCalvilioTranslator.getString("Attempt");
        CALVILIO_Constants.Get1Life = pCalvilioTranslator.getString("Get1Life");
        CALVILIO_Constants.Get2Lives = pCalvilioTranslator.getString("Get2Lives");
        CALVILIO_Constants.Processing = pCalvilioTranslator.getString("Processing");
        CALVILIO_Constants.LifeAdded = pCalvilioTranslator.getString("LifeAdded");
        CALVILIO_Constants.CoinAdded = pCalvilioTranslator.getString("CoinAdded");
        CALVILIO_Constants.NoInternet = pCalvilioTranslator.getString("NoInternet");
        CALVILIO_Constants.CheckConnection = pCalvilioTranslator.getString("CheckConnection");
        CALVILIO_Constants.Later = pCalvilioTranslator.getString("Later");
        CALVILIO_Constants.Loading = pCalvilioTranslator.getString("Loading");
        CALVILIO_Constants.ConnectionFailed = pCalvilioTranslator.getString("ConnectionFailed");
        CALVILIO_Constants.HighScore = pCalvilioTranslator.getString("HighScore");
        CALVILIO_Constants.RemainingLives = pCalvilioTranslator.getString("RemainingLives");
        CALVILIO_Constants.Youwillget = pCalvilioTranslator.getString("Youwillget");
        CALVILIO_Constants.NoMoreLives = pCalvilioTranslator.getString("NoMoreLives");
        CALVILIO_Constants.LifeFull = pCalvilioTranslator.getString("LifeFull");
        CALVILIO_Constants.Ready = pCalvilioTranslator.getString("Ready");
        CALVILIO_Constants.SuperAgile = pCalvilioTranslator.getString("SuperAgile");
        CALVILIO_Constants.MoreStamina = pCalvilioTranslator.getString("MoreStamina");
        CALVILIO_Constants.Champion = pCalvilioTranslator.getString("Champion");
        CALVILIO_Constants.SpecialOne = pCalvilioTranslator.getString("SpecialOne");
        CALVILIO_Constants.Mercurial = pCalvilioTranslator.getString("Mercurial");
        CALVILIO_Constants.Gifted = pCalvilioTranslator.getString("Gifted");
        CALVILIO_Constants.ThiefBuster = pCalvilioTranslator.getString("ThiefBuster");
        CALVILIO_Constants.Classic = pCalvilioTranslator.getString("Classic");
        CALVILIO_Constants.Athletic = pCalvilioTranslator.getString("Athletic");
        CALVILIO_Constants.RoboChaser = pCalvilioTranslator.getString("RoboChaser");
        CALVILIO_Constants.Achievement = pCalvilioTranslator.getString("Achievement");
        CALVILIO_Constants.Share = pCalvilioTranslator.getString("Share");
        CALVILIO_Constants.MoreGames = pCalvilioTranslator.getString("MoreGames");
        CALVILIO_Constants.About = pCalvilioTranslator.getString("About");
        CALVILIO_Constants.RemoveAds = pCalvilioTranslator.getString("RemoveAds");
        CALVILIO_Constants.Yes = pCalvilioTranslator.getString("Yes");
        CALVILIO_Constants.No = pCalvilioTranslator.getString("No");
        CALVILIO_Constants.ShareOnFB = pCalvilioTranslator.getString("ShareOnFB");
        CALVILIO_Constants.AcceptNextScreen = pCalvilioTranslator.getString("AcceptNextScreen");
        CALVILIO_Constants.NotEnoughKeys = pCalvilioTranslator.getString("NotEnoughKeys");
        CALVILIO_Constants.Time = pCalvilioTranslator.getString("Time");
        CALVILIO_Constants.Distance = pCalvilioTranslator.getString("Distance");
        CALVILIO_Constants.Score = pCalvilioTranslator.getString("Score");
        CALVILIO_Constants.MissionFailed = pCalvilioTranslator.getString("MissionFailed");
        CALVILIO_Constants.Skip = pCalvilioTranslator.getString("Skip");
        CALVILIO_Constants.Meters = pCalvilioTranslator.getString("Meters");
        CALVILIO_Constants.OK = pCalvilioTranslator.getString("OK");
        CALVILIO_Constants.Cancel = pCalvilioTranslator.getString("Cancel");
        CALVILIO_Constants.TotalScore = pCalvilioTranslator.getString("TotalScore");
        CALVILIO_Constants.Tap = pCalvilioTranslator.getString("Tap");
        CALVILIO_Constants.NickName = pCalvilioTranslator.getString("NickName");
        CALVILIO_Constants.Click = pCalvilioTranslator.getString("Click");
        CALVILIO_Constants.ChaseUnlock = pCalvilioTranslator.getString("ChaseUnlock");
        CALVILIO_Constants.Play = pCalvilioTranslator.getString("Play");
        CALVILIO_Constants.GrabOffer = pCalvilioTranslator.getString("GrabOffer");
        CALVILIO_Constants.MoreOffer = pCalvilioTranslator.getString("MoreOffer");
        CALVILIO_Constants.ConnectAndEarn = pCalvilioTranslator.getString("ConnectAndEarn");
        CALVILIO_Constants.GetMore = pCalvilioTranslator.getString("GetMore");
        CALVILIO_Constants.InviteMore = pCalvilioTranslator.getString("InviteMore");
        CALVILIO_Constants.GetFreeLives = pCalvilioTranslator.getString("GetFreeLives");
        CALVILIO_Constants.Invite = pCalvilioTranslator.getString("Invite");
        CALVILIO_Constants.LearnChase = pCalvilioTranslator.getString("LearnChase");
        CALVILIO_Constants.ThrowBottle = pCalvilioTranslator.getString("ThrowBottle");
        CALVILIO_Constants.KickBall = pCalvilioTranslator.getString("KickBall");
        CALVILIO_Constants.CatchRobber = pCalvilioTranslator.getString("CatchRobber");
        CALVILIO_Constants.CollectBelowObjects = pCalvilioTranslator.getString("CollectBelowObjects");
        CALVILIO_Constants.FindWord = pCalvilioTranslator.getString("FindWord");
        CALVILIO_Constants.CollectObjects = pCalvilioTranslator.getString("CollectObjects");
        CALVILIO_Constants.GoForIt = pCalvilioTranslator.getString("GoForIt");
        CALVILIO_Constants.MapToItem = pCalvilioTranslator.getString("MapToItem");
        CALVILIO_Constants.MapToCompanion = pCalvilioTranslator.getString("MapToCompanion");
        CALVILIO_Constants.ComeBack = pCalvilioTranslator.getString("ComeBack");
        CALVILIO_Constants.CollectObjects = pCalvilioTranslator.getString("CollectObjects");
        CALVILIO_Constants.JumpHurdles = pCalvilioTranslator.getString("JumpHurdles");
        CALVILIO_Constants.SlideObstacles = pCalvilioTranslator.getString("SlideObstacles");
        CALVILIO_Constants.SaveMe = pCalvilioTranslator.getString("SaveMe");
        CALVILIO_Constants.Paused = pCalvilioTranslator.getString("Paused");
        CALVILIO_Constants.Quit = pCalvilioTranslator.getString("Quit");
        CALVILIO_Constants.Resume = pCalvilioTranslator.getString("Resume");
        CALVILIO_Constants.AreYouSure = pCalvilioTranslator.getString("AreYouSure");
        CALVILIO_Constants.AreYouLeave = pCalvilioTranslator.getString("AreYouLeave");
        CALVILIO_Constants.WatchVideo = pCalvilioTranslator.getString("WatchVideo");
        CALVILIO_Constants.RateYourExp = pCalvilioTranslator.getString("RateYourExp");
        CALVILIO_Constants.ProvideReason = pCalvilioTranslator.getString("ProvideReason");
        CALVILIO_Constants.Send = pCalvilioTranslator.getString("Send");
        CALVILIO_Constants.Feedback = pCalvilioTranslator.getString("Feedback");
        CALVILIO_Constants.To = pCalvilioTranslator.getString("To");
        CALVILIO_Constants.Subject = pCalvilioTranslator.getString("Subject");
        CALVILIO_Constants.Message = pCalvilioTranslator.getString("Message");
        CALVILIO_Constants.Like = pCalvilioTranslator.getString("Like");
        CALVILIO_Constants.RateIt = pCalvilioTranslator.getString("RateIt");
        CALVILIO_Constants.ThanksForPlaying = pCalvilioTranslator.getString("ThanksForPlaying");
        CALVILIO_Constants.MomentToRateUs = pCalvilioTranslator.getString("MomentToRateUs");
        CALVILIO_Constants.AppreciateYourReviews = pCalvilioTranslator.getString("AppreciateYourReviews");
        CALVILIO_Constants.ImprovingThisGame = pCalvilioTranslator.getString("ImprovingThisGame");
        CALVILIO_Constants.BottleAvailability = pCalvilioTranslator.getString("BottleAvailability");
        CALVILIO_Constants.BallAvailability = pCalvilioTranslator.getString("BallAvailability");
        CALVILIO_Constants.HealthBooster = pCalvilioTranslator.getString("HealthBooster");
        CALVILIO_Constants.MegaHealthBooster = pCalvilioTranslator.getString("MegaHealthBooster");
        CALVILIO_Constants.ScoreMultiplier = pCalvilioTranslator.getString("ScoreMultiplier");
        CALVILIO_Constants.Coin2XDuration = pCalvilioTranslator.getString("Coin2XDuration");
        CALVILIO_Constants.Coin3XDuration = pCalvilioTranslator.getString("Coin3XDuration");
        CALVILIO_Constants.MagnetDuration = pCalvilioTranslator.getString("MagnetDuration");
        CALVILIO_Constants.ShieldDuration = pCalvilioTranslator.getString("ShieldDuration");
        CALVILIO_Constants.IncreasesByPercent = pCalvilioTranslator.getString("IncreasesByPercent");
        CALVILIO_Constants.HealthIncreases = pCalvilioTranslator.getString("HealthIncreases");
        CALVILIO_Constants.ScoreMultiply = pCalvilioTranslator.getString("ScoreMultiply");
        CALVILIO_Constants.Coins2X_Duration = pCalvilioTranslator.getString("Coins2X_Duration");
        CALVILIO_Constants.Coins3X_Duration = pCalvilioTranslator.getString("Coins3X_Duration");
        CALVILIO_Constants.MagnetDurationIncreases = pCalvilioTranslator.getString("MagnetDurationIncreases");
        CALVILIO_Constants.ShieldDurationIncreases = pCalvilioTranslator.getString("ShieldDurationIncreases");
        CALVILIO_Constants.Tst_FreeLives = pCalvilioTranslator.getString("Tst_FreeLives");
        CALVILIO_Constants.Tst_SendFailed = pCalvilioTranslator.getString("Tst_SendFailed");
        CALVILIO_Constants.Tst_SendSuccess = pCalvilioTranslator.getString("Tst_SendSuccess");
        CALVILIO_Constants.Tst_RequestSent = pCalvilioTranslator.getString("Tst_RequestSent");
        CALVILIO_Constants.Tst_RequestFailed = pCalvilioTranslator.getString("Tst_RequestFailed");
        CALVILIO_Constants.Tst_ConnectedFB = pCalvilioTranslator.getString("Tst_ConnectedFB");
        CALVILIO_Constants.Tst_LogoutSuccess = pCalvilioTranslator.getString("Tst_LogoutSuccess");
        CALVILIO_Constants.Tst_LoginFailed = pCalvilioTranslator.getString("Tst_LoginFailed");
        CALVILIO_Constants.NewVersion = pCalvilioTranslator.getString("NewVersion");
        CALVILIO_Constants.Update = pCalvilioTranslator.getString("Update");
        CALVILIO_Constants.SorryNotAdequate = pCalvilioTranslator.getString("SorryNotAdequate");
        CALVILIO_Constants.ChangeToLow = pCalvilioTranslator.getString("ChangeToLow");
        CALVILIO_Constants.SpinsAvailable = pCalvilioTranslator.getString("SpinsAvailable");
        CALVILIO_Constants.Coins = pCalvilioTranslator.getString("Coins");
        CALVILIO_Constants.Keys = pCalvilioTranslator.getString("Keys");
        CALVILIO_Constants.Lives = pCalvilioTranslator.getString("Lives");
        CALVILIO_Constants.AskedLife = pCalvilioTranslator.getString("AskedLife");
        CALVILIO_Constants.SentLife = pCalvilioTranslator.getString("SentLife");
        CALVILIO_Constants.Complete10Mission = pCalvilioTranslator.getString("Complete10Mission");
        CALVILIO_Constants.Day = pCalvilioTranslator.getString("Day");
        CALVILIO_Constants.DailyChallenges = pCalvilioTranslator.getString("DailyChallenges");
        CALVILIO_Constants.ComeLaterDailyChallenge = pCalvilioTranslator.getString("ComeLaterDailyChallenge");
        CALVILIO_Constants.Claim = pCalvilioTranslator.getString("Claim");
        CALVILIO_Constants.Me = pCalvilioTranslator.getString("Me");
        CALVILIO_Constants.WhatsAppNotInstall = pCalvilioTranslator.getString("WhatsAppNotInstall");
        CALVILIO_Constants.Languages = pCalvilioTranslator.getString("Languages");
        CALVILIO_Constants.Life = pCalvilioTranslator.getString("Life");
        CALVILIO_Constants.WrongDirection = pCalvilioTranslator.getString("WrongDirection");
        CALVILIO_Constants.Slow = pCalvilioTranslator.getString("Slow");
        CALVILIO_Constants.NotEnoughCoins = pCalvilioTranslator.getString("NotEnoughCoins");
        CALVILIO_Constants.NoVideoAvailable = pCalvilioTranslator.getString("NoVideoAvailable");
        CALVILIO_Constants.SwipeUp = pCalvilioTranslator.getString("SwipeUp");
        CALVILIO_Constants.SwipeDown = pCalvilioTranslator.getString("SwipeDown");
        CALVILIO_Constants.SwipeRight = pCalvilioTranslator.getString("SwipeRight");
        CALVILIO_Constants.SwipeLeft = pCalvilioTranslator.getString("SwipeLeft");
        CALVILIO_Constants.DemoTap = pCalvilioTranslator.getString("DemoTap");
        CALVILIO_Constants.OutOfEnergy = pCalvilioTranslator.getString("OutOfEnergy");
        CALVILIO_Constants.TimeUp = pCalvilioTranslator.getString("TimeUp");
        CALVILIO_Constants.DistanceExceed = pCalvilioTranslator.getString("DistanceExceed");
        CALVILIO_Constants.AwesomeGameLetsPlay = pCalvilioTranslator.getString("AwesomeGameLetsPlay");
        CALVILIO_Constants.PlayerNotSignedIn = pCalvilioTranslator.getString("PlayerNotSignedIn");
        CALVILIO_Constants.RobbersEscapedJail = pCalvilioTranslator.getString("RobbersEscapedJail");
        CALVILIO_Constants.NewMissionsAwaitingYou = pCalvilioTranslator.getString("NewMissionsAwaitingYou");
        CALVILIO_Constants.PlayUniqueMissionByExploringTown = pCalvilioTranslator.getString("PlayUniqueMissionByExploringTown");
        CALVILIO_Constants.RobbersEscapedCatchThem = pCalvilioTranslator.getString("RobbersEscapedCatchThem");
        CALVILIO_Constants.LivesRefilledPlayNow = pCalvilioTranslator.getString("LivesRefilledPlayNow");
        CALVILIO_GameView.fbLogInTxt = CALVILIO_Constants.LoginFBContinue;
        CALVILIO_GameView.shareMsg = CALVILIO_Constants.AwesomeGameLetsPlay;
        if (CALVILIO_GameView.bIsEnglishLanguage)
        {
            CALVILIO_GameView.shareTitle = "StreetChaser - Addictive Chasing Game";
        }
        else
        {
            CALVILIO_GameView.shareTitle = "Street Chaser";
        }
        CALVILIO_GameView.shareURL = "https://www.share-portal.example/fb/games/comm/streetchaser/feedstory/iosshare.php?langidx=" + CALVILIO_GameView.selectedLanguage;
        FontSizeDeclaration();

        CALVILIO_Constants.Rookie = pCalvilioTranslator.getString("Rookie");
        CALVILIO_Constants.RunnerTrainee = pCalvilioTranslator.getString("RunnerTrainee");
        CALVILIO_Constants.ProRunner = pCalvilioTranslator.getString("ProRunner");
        CALVILIO_Constants.AgileSprinter = pCalvilioTranslator.getString("AgileSprinter");
        CALVILIO_Constants.VeteranCatcher = pCalvilioTranslator.getString("VeteranCatcher");
        CALVILIO_Constants.ThiefBuster_MP = pCalvilioTranslator.getString("ThiefBuster_MP");
        CALVILIO_Constants.MasterChaser = pCalvilioTranslator.getString("MasterChaser");
        CALVILIO_Constants.ChaseLegend = pCalvilioTranslator.getString("ChaseLegend");
        CALVILIO_Constants.WorldChampion = pCalvilioTranslator.getString("WorldChampion");

        CALVILIO_Constants.sLeagueName[0] = CALVILIO_Constants.Rookie;
        CALVILIO_Constants.sLeagueName[1] = CALVILIO_Constants.RunnerTrainee;
        CALVILIO_Constants.sLeagueName[2] = CALVILIO_Constants.ProRunner;
        CALVILIO_Constants.sLeagueName[3] = CALVILIO_Constants.AgileSprinter;
        CALVILIO_Constants.sLeagueName[4] = CALVILIO_Constants.VeteranCatcher;
        CALVILIO_Constants.sLeagueName[5] = CALVILIO_Constants.ThiefBuster_MP;
        CALVILIO_Constants.sLeagueName[6] = CALVILIO_Constants.MasterChaser;
        CALVILIO_Constants.sLeagueName[7] = CALVILIO_Constants.ChaseLegend;
        CALVILIO_Constants.sLeagueName[8] = CALVILIO_Constants.WorldChampion;

        CALVILIO_Constants.Completed = pCalvilioTranslator.getString("Completed");
        CALVILIO_Constants.Playing = pCalvilioTranslator.getString("Playing");
        CALVILIO_Constants.WaitingForPlayers = pCalvilioTranslator.getString("WaitingForPlayers");
        CALVILIO_Constants.GameEndsIn = pCalvilioTranslator.getString("GameEndsIn");
        CALVILIO_Constants.GameFinished = pCalvilioTranslator.getString("GameFinished");
        CALVILIO_Constants.Points = pCalvilioTranslator.getString("Points"); 
        CALVILIO_Constants.Complete = pCalvilioTranslator.getString("Complete"); 
        CALVILIO_Constants.LevelsFor = pCalvilioTranslator.getString("LevelsFor"); 
        CALVILIO_Constants.MultiPlayer = pCalvilioTranslator.getString("MultiPlayer"); 
        CALVILIO_Constants.Avatars = pCalvilioTranslator.getString("Avatars"); 
        CALVILIO_Constants.Level = pCalvilioTranslator.getString("Level"); 
        CALVILIO_Constants.Complete99LevelsFor = pCalvilioTranslator.getString("Complete99LevelsFor"); 
        CALVILIO_Constants.Reward = pCalvilioTranslator.getString("Reward"); 
        CALVILIO_Constants.Wait = pCalvilioTranslator.getString("Wait"); 
        CALVILIO_Constants.Exit = pCalvilioTranslator.getString("Exit"); 
        CALVILIO_Constants.PleaseWaitForCollect = pCalvilioTranslator.getString("PleaseWaitForCollect"); 
        CALVILIO_Constants.HundredToPlay = pCalvilioTranslator.getString("HundredToPlay"); 
        CALVILIO_Constants.ConnectionLost = pCalvilioTranslator.getString("ConnectionLost"); 
        CALVILIO_Constants.MissionAborted = pCalvilioTranslator.getString("MissionAborted"); 
        CALVILIO_Constants.MP_Left = pCalvilioTranslator.getString("MP_Left"); 
        CALVILIO_Constants.MP_DisconnectedPleaseCheck = pCalvilioTranslator.getString("MP_DisconnectedPleaseCheck"); 
        CALVILIO_Constants.Complete99MissionToPlayMP = pCalvilioTranslator.getString("Complete99MissionToPlayMP");
        CALVILIO_Constants.OnTrial = pCalvilioTranslator.getString("OnTrial");
        CALVILIO_Constants.AllRoomsFilled = pCalvilioTranslator.getString("AllRoomsFilled");
        CALVILIO_Constants.Winner = pCalvilioTranslator.getString("Winner");
        CALVILIO_Constants.RunnerUp = pCalvilioTranslator.getString("RunnerUp");
        CALVILIO_Constants.NoPlayerFound = pCalvilioTranslator.getString("NoPlayerFound");
        CALVILIO_Constants.sMatchDraw = pCalvilioTranslator.getString("sMatchDraw");
        CALVILIO_Constants.MP_Failed = pCalvilioTranslator.getString("MP_Failed");
        CALVILIO_Constants.str_YouName = pCalvilioTranslator.getString("str_YouName");
        CALVILIO_Constants.MultiPlayerGameUnlocked = pCalvilioTranslator.getString("MultiPlayerGameUnlocked");
        CALVILIO_Constants.DailyChallengesUnlocked = pCalvilioTranslator.getString("DailyChallengesUnlocked");
        CALVILIO_Constants.MP_FetchingResults = pCalvilioTranslator.getString("MP_FetchingResults");
        CALVILIO_Constants.MP_Joined = pCalvilioTranslator.getString("MP_Joined");
        CALVILIO_Constants.MP_Name = pCalvilioTranslator.getString("MP_Name");
        CALVILIO_Constants.MP_Points = pCalvilioTranslator.getString("MP_Points");
        CALVILIO_Constants.MP_ServiceUnderMaintenance = pCalvilioTranslator.getString("MP_ServiceUnderMaintenance");

        CALVILIO_Constants.Need = pCalvilioTranslator.getString("Need");
        CALVILIO_Constants.WaitingForOtherScore = pCalvilioTranslator.getString("WaitingForOtherScore");
        CALVILIO_Constants.StageUp = pCalvilioTranslator.getString("StageUp");
        CALVILIO_Constants.ChallengesHomeScreenLableAlone = pCalvilioTranslator.getString("ChallengesHomeScreenLableAlone");
    }
}
