/// <summary>
/// Awards one-time achievements when a progress count or score reaches a threshold. The static
/// completeAchivements takes a category code, a value and an optional sub-code, and acts only while
/// CALVILIO_LeaderboardAchievements reports a successful sign-in. Each matching rule reports an ID
/// string to CALVILIO_GameView.pLeaderBoard with 100, stores 1 under that same string in
/// CALVILIO_Preference, and in most categories then starts an alert whose text comes from
/// CALVILIO_Hero.pCalvilioTranslator. The stored flag is read before every rule, so an achievement
/// already marked is skipped on later calls. The string is both the leaderboard ID and the
/// preference key, so renaming it in one place breaks the link between them.
/// </summary>
public class CALVILIO_Achivements
{
    CALVILIO_Hero pCalvilio_AchievementTranslator = null;
    /// <summary>
    /// _achivementsType picks a category from 1 to 8, and any other value does nothing. _data is
    /// compared with == in categories 1, 4, 5, 6, 7 and 8, so the caller must pass the exact
    /// threshold. Categories 2 and 3 use &gt;=, so one score can satisfy several tiers in a single
    /// call. refType is read only in category 6, and its default of -1 matches none of that
    /// category's rules.
    /// </summary>
    public static void completeAchivements(int _achivementsType, int _data, int refType = -1)
    {
        // Nothing is flagged while signed out. For the >= score tiers, a later signed-in call with
        // a high enough score still unlocks them. For exact-match tiers, the count has to be
        // passed again at exactly that value after sign-in, or this method never awards it.
        if (CALVILIO_LeaderboardAchievements.getInstance().isLogInSucess())
        {
            // Each case is a block of independent if statements rather than an else chain, so more
            // than one rule in a category can fire in one call when their conditions overlap.
            switch (_achivementsType)
            {
                //-----------------------------------------
                //---------Mission ------------------------
                case 1:
                    {
                        // The preference is read with a default of 0, so an ID that was never
                        // stored counts as not yet earned. The award needs the mission count to
                        // equal exactly 20, so a counter that jumps from 19 to 21 never triggers
                        // it here.
                        if (_data == 20 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_COMPLETE_20_MISSIONS", 0) == 0)
                        {
                            // The report happens before the flag is written. If this call throws,
                            // the flag stays 0, and a later call with the same value tries again.
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_COMPLETE_20_MISSIONS", 100);
                            // Writing 1 is what stops this block from running again: the check
                            // compares with 0, so any later call with 20 skips both the report and
                            // the alert.
                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_COMPLETE_20_MISSIONS", 1);

                            // The alert is started only after the flag is saved, and its text is
                            // looked up by a translator key that differs from the achievement ID.
                            // Adding a tier means supplying both strings.
                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Complete20Missions"));

                        }

                        // Every mission tier uses exact equality on a distinct value, so at most
                        // one of these blocks can match a given call; a value of 50 reaches only
                        // this one.
                        if (_data == 50 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_COMPLETE_50_MISSIONS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_COMPLETE_50_MISSIONS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_COMPLETE_50_MISSIONS", 1);
                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Complete50Missions"));

                        }


                        if (_data == 100 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_COMPLETE_100_MISSIONS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_COMPLETE_100_MISSIONS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_COMPLETE_100_MISSIONS", 1);
                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Complete100Missions"));

                        }



                        if (_data == 250 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_COMPLETE_250_MISSIONS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_COMPLETE_250_MISSIONS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_COMPLETE_250_MISSIONS", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Complete250Missions"));

                        }


                        if (_data == 500 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_COMPLETE_500_MISSIONS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_COMPLETE_500_MISSIONS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_COMPLETE_500_MISSIONS", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Complete500Missions"));

                        }



                    }
                    break;

                //-----------------------------------------
                //---------Chase Score --------------------
                case 2:
                    {
                        // Score tiers are tested from largest to smallest with >=, each against
                        // its own flag. Example: a score of 2,500,000 fails 10M and 5M, then
                        // passes 2M, 1M, 500K and 100K. Unless some are already flagged, four
                        // achievements are reported and start_AchievementAlert is called four
                        // times, in that order, in one call.
                        if ((_data >= 10000000) && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CHASE_10M", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CHASE_10M", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CHASE_10M", 1);
                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Cross_10M_Chase"));
                        }

                        // The comparison is inclusive, so a score of exactly 5,000,000 unlocks
                        // this tier.
                        if ((_data >= 5000000) && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CHASE_5M", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CHASE_5M", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CHASE_5M", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Cross_5M_Chase"));
                        }


                        if ((_data >= 2000000) && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CHASE_2M", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CHASE_2M", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CHASE_2M", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Cross_2M_Chase"));
                        }


                        // A score that reached 1M during a signed-out session still unlocks this
                        // tier on the first signed-in call with any score of at least 1,000,000.
                        if ((_data >= 1000000) && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CHASE_1M", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CHASE_1M", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CHASE_1M", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Cross_1M_Chase"));
                        }

                        if ((_data >= 500000) && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CHASE_500K", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CHASE_500K", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CHASE_500K", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Cross_500K_Chase"));
                        }

                        // This is the lowest chase tier, so any score below 100,000 leaves every
                        // chase flag untouched.
                        if ((_data >= 100000) && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CHASE_100K", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CHASE_100K", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CHASE_100K", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Cross_100K_Chase"));

                        }
                    }
                    break;

                //-----------------------------------------
                //---------Mission Score -------------------
                case 3:
                    {

                        // Mission score follows the same descending, inclusive pattern with three
                        // tiers. Example: 6,000,000 skips 15M and unlocks 5M and 1M; a score of
                        // 15,000,000 or more unlocks all three when none are flagged.
                        if ((_data >= 15000000) && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_MISSION_15M", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_MISSION_15M", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_MISSION_15M", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Cross_15M_Mission"));
                        }

                        if ((_data >= 5000000) && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_MISSION_5M", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_MISSION_5M", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_MISSION_5M", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Cross_5M_Mission"));
                        }

                        // This is the lowest mission-score tier; values under 1,000,000 change
                        // nothing in this category.
                        if ((_data >= 1000000) && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_MISSION_1M", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_MISSION_1M", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_MISSION_1M", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Cross_1M_Mission"));
                        }
                    }
                    break;

                //-----------------------------------------
                //---------Chase Till Robber ---------------
                case 4:
                    {
                        // Robber counts must match exactly. The values 1, 3, 6, 8 and 10 each
                        // unlock one rule, and any other count, such as 2 or 7, reports nothing.
                        if (_data == 1 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CAUGHT_FIRST_ROBBER", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CAUGHT_FIRST_ROBBER", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CAUGHT_FIRST_ROBBER", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Catch_firstRobber"));

                        }

                        if (_data == 3 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CAUGHT_THIRD_ROBBER", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CAUGHT_THIRD_ROBBER", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CAUGHT_THIRD_ROBBER", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Catch_thirdRobber"));

                        }
                        if (_data == 6 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CAUGHT_SIXTH_ROBBER", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CAUGHT_SIXTH_ROBBER", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CAUGHT_SIXTH_ROBBER", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Catch_sixthRobber"));

                        }
                        if (_data == 8 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CAUGHT_EIGHTH_ROBBER", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CAUGHT_EIGHTH_ROBBER", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CAUGHT_EIGHTH_ROBBER", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Catch_eighthRobber"));

                        }
                        if (_data == 10 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_CAUGHT_TENTH_ROBBER", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_CAUGHT_TENTH_ROBBER", 100);
                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_CAUGHT_TENTH_ROBBER", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Catch_tenthRobber"));
                        }
                    }
                    break;

                //-----------------------------------------
                //----------3 Star Mission Complete--------
                case 5:
                    {
                        // This rule fires on a value of exactly 30. The threshold exists only in
                        // this comparison and is not derived from the key text, so changing it
                        // means editing this number.
                        if (_data == 30 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_FIRST_10_MISSIONS_3_STARS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_FIRST_10_MISSIONS_3_STARS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_FIRST_10_MISSIONS_3_STARS", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("AllStars_first10Missions"));
                        }

                        // The order of these tests does not matter: with == on the distinct values
                        // 30, 25, 100 and 200, no call can satisfy two of them.
                        if (_data == 25 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_25_MISSIONS_3_STARS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_25_MISSIONS_3_STARS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_25_MISSIONS_3_STARS", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("25ThreeStar_Mission"));
                        }

                        if (_data == 100 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_100_MISSIONS_3_STARS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_100_MISSIONS_3_STARS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_100_MISSIONS_3_STARS", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("100ThreeStar_Mission"));

                        }
                        if (_data == 200 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_200_MISSIONS_3_STARS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_200_MISSIONS_3_STARS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_200_MISSIONS_3_STARS", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("200ThreeStar_Mission"));

                        }
                    }
                    break;

                //-----------------------------------------
                //----------Challenge Mission Complete-------
                case 6:
                    {
                        // Rules here need both the count and refType: refType 6 pairs with 50 and
                        // 300, and refType 4 pairs with 100 and 500. A call that omits refType,
                        // such as (6, 50), matches nothing. These branches report and flag but
                        // never call start_AchievementAlert, so no alert text is shown for them.
                        if (_data == 50 && refType == 6 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_FIRST_50_BASIC_MISSIONS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_FIRST_50_BASIC_MISSIONS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_FIRST_50_BASIC_MISSIONS", 1);
                        }
                        if (_data == 300 && refType == 6 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_FIRST_300_SKILL_MISSIONS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_FIRST_300_SKILL_MISSIONS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_FIRST_300_SKILL_MISSIONS", 1);
                        }
                        // A value of 100 with refType 6, or 50 with refType 4, matches none of
                        // these four rules, because each count is tied to one sub-code.
                        if (_data == 100 && refType == 4 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_FIRST_100_CHALLENGE_MISSIONS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_FIRST_100_CHALLENGE_MISSIONS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_FIRST_100_CHALLENGE_MISSIONS", 1);
                        }
                        if (_data == 500 && refType == 4 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_FIRST_500_MANIACAL_MISSIONS", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_FIRST_500_MANIACAL_MISSIONS", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_FIRST_500_MANIACAL_MISSIONS", 1);

                        }
                    }
                    break;

                //-----------------------------------------
                //----------Play with Facebook Complete----
                case 7:
                    {
                        // The exact values 5, 10 and 100 each map to one rule; values between
                        // them, such as 50, trigger none.
                        if (_data == 5 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_COMPETE_WITH_5_FB", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_COMPETE_WITH_5_FB", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_COMPETE_WITH_5_FB", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Compete5FB_and_TopAmong"));
                        }
                        if (_data == 10 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_TOP_10_IN_MISSIONS_LB", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_TOP_10_IN_MISSIONS_LB", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_TOP_10_IN_MISSIONS_LB", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Top10_Mission_OverallLB"));
                        }


                        if (_data == 100 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_TOP_100_IN_MISSIONS_LB", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_TOP_100_IN_MISSIONS_LB", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_TOP_100_IN_MISSIONS_LB", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Top100_Mission_OverallLB"));
                        }
                    }
                    break;

                //-----------------------------------------
                //----------Upgrade Completed---------------
                case 8:
                    {
                        // In this category the value alone selects the upgrade: 1 unlocks the
                        // magnet key, 2 the multiplier, 3 the bottles and 5 the health boost. No
                        // rule uses 4, so a value of 4 or anything outside these has no effect.
                        if (_data == 1 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_UPGRADE_MAGNET_LEVEL_1", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_UPGRADE_MAGNET_LEVEL_1", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_UPGRADE_MAGNET_LEVEL_1", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Upgrade_Magnet_Level1"));

                        }

                        if (_data == 2 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_UPGRADE_MULTIPLIER_LEVEL_2", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_UPGRADE_MULTIPLIER_LEVEL_2", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_UPGRADE_MULTIPLIER_LEVEL_2", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Upgrade_ScoreMultiplier_Level2"));
                        }

                        if (_data == 3 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_UPGRADE_BOTTLES_LEVEL_3", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_UPGRADE_BOTTLES_LEVEL_3", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_UPGRADE_BOTTLES_LEVEL_3", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Upgrade_BottleAvails_Level3"));
                        }

                        if (_data == 5 && CALVILIO_Preference.getInstance()._Get<int>("YOUR_ACHIEVEMENT_ID_UPGRADE_HEALTHBOOST_LEVEL_5", 0) == 0)
                        {
                            CALVILIO_GameView.pLeaderBoard.OnCompleteAchievements("YOUR_ACHIEVEMENT_ID_UPGRADE_HEALTHBOOST_LEVEL_5", 100);

                            CALVILIO_Preference.getInstance()._Set("YOUR_ACHIEVEMENT_ID_UPGRADE_HEALTHBOOST_LEVEL_5", 1);

                            CALVILIO_GameView.start_AchievementAlert(CALVILIO_Hero.pCalvilioTranslator.getString("Upgrade_HealthBoost_Level5"));
                        }
                    }
                    // The switch has no default case, so category codes outside 1 to 8 leave both
                    // preferences and the leaderboard untouched.
                    break;
            } // main switch case end
        }//If login End
    }//completeAchivements End
}//CALVILIO_Achivements class End
