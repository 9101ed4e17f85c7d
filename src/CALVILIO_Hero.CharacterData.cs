/*
 * Builds the shop lists and the character stats from '~'-separated text rows held in
 * CALVILIO_FileReading, and turns saved upgrade levels into the gameplay values kept in
 * CALVILIO_Constants. Store, deal and free rows become CALVILIO_PurchaseItemsData lists. The nine
 * boost items and their five priced levels are built in code, their saved levels are read back
 * from CALVILIO_Preference by index, and update_UpgradeInfo turns those levels into multipliers
 * and durations. Hero and AI rows are parsed the same way into stat lists whose entries are copied
 * onto PlayerObj or the shared AI path follower. HeroCharInstantiation loads materials and prefabs
 * in display order. pHeroData must be filled before PurchaseItemsDataSelectionFromFile or
 * update_UpgradeInfo runs, because both read pHeroData[nHeroIndex].
 */
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Facebook.Unity;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner {

    /// <summary>
    /// Rebuilds the four shop lists from scratch on every call, so earlier contents are dropped
    /// rather than appended to. Every file row needs at least eight '~'-separated fields. A short
    /// row throws IndexOutOfRangeException, and a non-integer in field 6 or 7 throws
    /// FormatException; either one stops the whole load partway.
    /// </summary>
    public void PurchaseItemsDataSelectionFromFile()
    {
        //Store
        pPurchaseItemsData_Store = new List<CALVILIO_PurchaseItemsData>();
        pPurchaseItemsData_Store.Clear();
        for (int i = 0; i < CALVILIO_FileReading.nPurchaseItemsCount_store; i++)
        {
            // Fields 2 and 3 are translation keys passed through pCalvilioTranslator. The other
            // fields are kept as written, and only the reward and the reward type are parsed as
            // numbers.
            string[] stPurchaseItemsData = CALVILIO_FileReading.purchaseItemsDatas_store[i].Split('~');
            string st1 = stPurchaseItemsData[0]; //ItemAvailability
            string st2 = stPurchaseItemsData[1]; //imagepath
            string st3 = pCalvilioTranslator.getString(stPurchaseItemsData[2]); //item name
            string st4 = pCalvilioTranslator.getString(stPurchaseItemsData[3]); //item desc
            string st5 = stPurchaseItemsData[4]; //price Type
            string st6 = stPurchaseItemsData[5]; //price
            int n1 = int.Parse(stPurchaseItemsData[6]); //Reward

            int n2 = int.Parse(stPurchaseItemsData[7]); //RewardType

            pPurchaseItemsData_Store.Add(new CALVILIO_PurchaseItemsData(st1, st2, st3, st4, st5, st6, n1, n2));

        }


        //Deals
        pPurchaseItemsData_Deals = new List<CALVILIO_PurchaseItemsData>();
        pPurchaseItemsData_Deals.Clear();
        // Deal rows use the same eight-field layout and the same translation as store rows.
        for (int i = 0; i < CALVILIO_FileReading.nPurchaseItemsCount_Deals; i++)
        {
            string[] stPurchaseItemsData = CALVILIO_FileReading.purchaseItemsDatas_Deals[i].Split('~');
            string st1 = stPurchaseItemsData[0]; //ItemAvailability
            string st2 = stPurchaseItemsData[1]; //imagepath
            string st3 = pCalvilioTranslator.getString(stPurchaseItemsData[2]); //item name
            string st4 = pCalvilioTranslator.getString(stPurchaseItemsData[3]); //item desc
            string st5 = stPurchaseItemsData[4]; //Price Type
            string st6 = stPurchaseItemsData[5]; //Price
            int n1 = int.Parse(stPurchaseItemsData[6]); //Reward
            int n2 = int.Parse(stPurchaseItemsData[7]); //RewardType


            pPurchaseItemsData_Deals.Add(new CALVILIO_PurchaseItemsData(st1, st2, st3, st4, st5, st6, n1,n2));

        }

        //Free
        pPurchaseItemsData_Free = new List<CALVILIO_PurchaseItemsData>();
        pPurchaseItemsData_Free.Clear();
        for (int i = 0; i < CALVILIO_FileReading.nPurchaseItemsCount_Free; i++)
        {
            // Free rows have the same field count but a different layout: field 4 is a translated
            // claim-button text and field 5 the price type. They go into the constructor's fifth
            // and sixth slots, where store and deal rows pass price type and price.
            string[] stPurchaseItemsData = CALVILIO_FileReading.purchaseItemsDatas_Free[i].Split('~');
            string st1 = stPurchaseItemsData[0]; //ItemAvailability
            string st2 = stPurchaseItemsData[1]; //imagepath
            string st3 = pCalvilioTranslator.getString(stPurchaseItemsData[2]); //item name
            string st4 = pCalvilioTranslator.getString(stPurchaseItemsData[3]); //item desc
            string st5 = pCalvilioTranslator.getString(stPurchaseItemsData[4]); // Button Claim text
            string st6 = stPurchaseItemsData[5]; //Price Type
            int n1 = int.Parse(stPurchaseItemsData[6]); //Reward
            int n2 = int.Parse(stPurchaseItemsData[7]); //RewardType

            pPurchaseItemsData_Free.Add(new CALVILIO_PurchaseItemsData(st1, st2, st3, st4,st5, st6, n1, n2));

        }



        // l1 is reused as a variable, but a new list is assigned before each boost, so every boost
        // item keeps its own list of levels.
        List<CALVILIO_UpgradeData> l1;

        //Boost
        pPurchaseItemsData_Boost = new List<CALVILIO_PurchaseItemsData>();
        pPurchaseItemsData_Boost.Clear();

        l1 = new List<CALVILIO_UpgradeData>();
        // Index k of this key array, of nUpgrade_CurState and of pPurchaseItemsData_Boost all
        // refer to the same boost, so the nine Add calls below must stay in this order. The keys
        // are fixed preference names, and renaming one loses the level saved under the old name.
        CALVILIO_Constants.playerPref_Upgrade_CurStateKey = new string[9];
        CALVILIO_Constants.playerPref_Upgrade_CurStateKey[0] = "sdfewerfwh4ghnvfkhty23r2eghradh";
        CALVILIO_Constants.playerPref_Upgrade_CurStateKey[1] = "h25ythahewerfwh4ghnawedhgegartgj5dh";
        CALVILIO_Constants.playerPref_Upgrade_CurStateKey[2] = "l67aerhgmgsaertheat76kjfugtjn";
        CALVILIO_Constants.playerPref_Upgrade_CurStateKey[3] = "ihgphtm8836543lknu4t498t2bua";
        CALVILIO_Constants.playerPref_Upgrade_CurStateKey[4] = "gkjiwuhg3562350mfbzhgwueytgsmiuhgn";
        CALVILIO_Constants.playerPref_Upgrade_CurStateKey[5] = "kmiie9tu4t32nnwdsufuwtbgf4t354tsf";
        CALVILIO_Constants.playerPref_Upgrade_CurStateKey[6] = "nvnt90eig9q65nbnvmngknknhc6745rh5rh";
        CALVILIO_Constants.playerPref_Upgrade_CurStateKey[7] = "cvasngarthgo88t2467mnmnxclrklajukg";
        CALVILIO_Constants.playerPref_Upgrade_CurStateKey[8] = "qxzoerfwh4ghnvfkhty23r2eghsld7";

        // Every level starts at 0 here. Saved values replace these only after the boost items have
        // been built, further down.
        CALVILIO_Constants.nUpgrade_CurState = new int[9];
        CALVILIO_Constants.nUpgrade_CurState[0] = 0;
        CALVILIO_Constants.nUpgrade_CurState[1] = 0;
        CALVILIO_Constants.nUpgrade_CurState[2] = 0;
        CALVILIO_Constants.nUpgrade_CurState[3] = 0;
        CALVILIO_Constants.nUpgrade_CurState[4] = 0;
        CALVILIO_Constants.nUpgrade_CurState[5] = 0;
        CALVILIO_Constants.nUpgrade_CurState[6] = 0;
        CALVILIO_Constants.nUpgrade_CurState[7] = 0;
        CALVILIO_Constants.nUpgrade_CurState[8] = 0;

        l1 = new List<CALVILIO_UpgradeData>();
        l1.Clear();
        // Each boost gets five levels. ReplaceWord puts the shown figure in place of the "99"
        // placeholder in a text template, and the second argument is the price as a string. These
        // texts are for display only: the effect actually applied at each level comes from the
        // switch tables in update_UpgradeInfo, so editing one does not change the other.
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.IncreasesByPercent, "99", "20"), "20"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.IncreasesByPercent, "99", "50"), "75"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.IncreasesByPercent, "99", "90"), "150"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.IncreasesByPercent, "99", "300"), "300"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.IncreasesByPercent, "99", "500"), "500"));
        // The level passed here is still the 0 set above, because preferences have not been read
        // yet. The copy loop after the preference reads overwrites it with the stored level.
        pPurchaseItemsData_Boost.Add(new CALVILIO_PurchaseItemsData(CALVILIO_Constants.BottleAvailability, "Images/UI/Bottle", "Images/UI/Key", CALVILIO_Constants.nUpgrade_CurState[0], l1));

        l1 = new List<CALVILIO_UpgradeData>();
        l1.Clear();
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.IncreasesByPercent, "99", "20"), "50000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.IncreasesByPercent, "99", "50"), "150000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.IncreasesByPercent, "99", "90"), "500000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.IncreasesByPercent, "99", "300"), "1000000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.IncreasesByPercent, "99", "500"), "2000000"));
        pPurchaseItemsData_Boost.Add(new CALVILIO_PurchaseItemsData(CALVILIO_Constants.BallAvailability, "Images/UI/Ball", "Images/UI/Coin", CALVILIO_Constants.nUpgrade_CurState[1], l1));

        l1 = new List<CALVILIO_UpgradeData>();
        l1.Clear();
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HealthIncreases, "99", "7"), "40"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HealthIncreases, "99", "9"), "150"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HealthIncreases, "99", "11"), "300"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HealthIncreases, "99", "14"), "500"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HealthIncreases, "99", "18"), "750"));
        pPurchaseItemsData_Boost.Add(new CALVILIO_PurchaseItemsData(CALVILIO_Constants.HealthBooster, "Images/UI/MedPlus", "Images/UI/Life", CALVILIO_Constants.nUpgrade_CurState[2], l1));

        l1 = new List<CALVILIO_UpgradeData>();
        l1.Clear();
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HealthIncreases, "99", "13"), "30"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HealthIncreases, "99", "15"), "100"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HealthIncreases, "99", "18"), "200"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HealthIncreases, "99", "20"), "300"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.HealthIncreases, "99", "25"), "500"));
        pPurchaseItemsData_Boost.Add(new CALVILIO_PurchaseItemsData(CALVILIO_Constants.MegaHealthBooster, "Images/UI/MedKit", "Images/UI/Life", CALVILIO_Constants.nUpgrade_CurState[3], l1));

        l1 = new List<CALVILIO_UpgradeData>();
        l1.Clear();
        // The figures 2 to 6 shown here line up with update_UpgradeInfo, where level n gives
        // Multiplier_Score = 1 + n, so levels 1 to 5 give 2 to 6.
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ScoreMultiply, "99", "2"), "75000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ScoreMultiply, "99", "3"), "250000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ScoreMultiply, "99", "4"), "1000000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ScoreMultiply, "99", "5"), "2000000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ScoreMultiply, "99", "6"), "5000000"));
        pPurchaseItemsData_Boost.Add(new CALVILIO_PurchaseItemsData(CALVILIO_Constants.ScoreMultiplier, "Images/UI/ScoreMultiplier", "Images/UI/Coin", CALVILIO_Constants.nUpgrade_CurState[4], l1));

        l1 = new List<CALVILIO_UpgradeData>();
        l1.Clear();
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Coins2X_Duration, "99", "50"), "40000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Coins2X_Duration, "99", "100"), "100000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Coins2X_Duration, "99", "300"), "500000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Coins2X_Duration, "99", "450"), "1000000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Coins2X_Duration, "99", "600"), "2000000"));
        pPurchaseItemsData_Boost.Add(new CALVILIO_PurchaseItemsData(CALVILIO_Constants.Coin2XDuration, "Images/UI/coin_2x_Store", "Images/UI/Coin", CALVILIO_Constants.nUpgrade_CurState[5], l1));

        l1 = new List<CALVILIO_UpgradeData>();
        l1.Clear();
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Coins3X_Duration, "99", "50"), "25000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Coins3X_Duration, "99", "100"), "75000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Coins3X_Duration, "99", "300"), "250000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Coins3X_Duration, "99", "450"), "500000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.Coins3X_Duration, "99", "600"), "1000000"));
        pPurchaseItemsData_Boost.Add(new CALVILIO_PurchaseItemsData(CALVILIO_Constants.Coin3XDuration, "Images/UI/coin_3x_Store", "Images/UI/Coin", CALVILIO_Constants.nUpgrade_CurState[6], l1));

        l1 = new List<CALVILIO_UpgradeData>();
        l1.Clear();
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.MagnetDurationIncreases, "99", "100"), "30000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.MagnetDurationIncreases, "99", "300"), "100000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.MagnetDurationIncreases, "99", "450"), "300000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.MagnetDurationIncreases, "99", "600"), "1000000"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.MagnetDurationIncreases, "99", "900"), "2000000"));
        pPurchaseItemsData_Boost.Add(new CALVILIO_PurchaseItemsData(CALVILIO_Constants.MagnetDuration, "Images/UI/magnet", "Images/UI/Coin", CALVILIO_Constants.nUpgrade_CurState[7], l1));

        l1 = new List<CALVILIO_UpgradeData>();
        l1.Clear();
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ShieldDurationIncreases, "99", "50"), "10"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ShieldDurationIncreases, "99", "100"), "25"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ShieldDurationIncreases, "99", "250"), "50"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ShieldDurationIncreases, "99", "300"), "100"));
        l1.Add(new CALVILIO_UpgradeData(CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ShieldDurationIncreases, "99", "400"), "200"));
        pPurchaseItemsData_Boost.Add(new CALVILIO_PurchaseItemsData(CALVILIO_Constants.ShieldDuration, "Images/UI/invisible", "Images/UI/Key", CALVILIO_Constants.nUpgrade_CurState[8], l1));



        // For each boost, a stored level replaces the default. When no key exists yet, the default
        // 0 is written, so the key is present from then on. Nothing here limits a stored value to
        // 0–5: the switches in update_UpgradeInfo fall back to their level-0 value for any other
        // number, but the score multiplier does not.
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[0]) == true)
            CALVILIO_Constants.nUpgrade_CurState[0] = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[0], 0);
        else
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[0], CALVILIO_Constants.nUpgrade_CurState[0]);

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[1]) == true)
            CALVILIO_Constants.nUpgrade_CurState[1] = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[1], 0);
        else
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[1], CALVILIO_Constants.nUpgrade_CurState[1]);

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[2]) == true)
            CALVILIO_Constants.nUpgrade_CurState[2] = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[2], 0);
        else
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[2], CALVILIO_Constants.nUpgrade_CurState[2]);

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[3]) == true)
            CALVILIO_Constants.nUpgrade_CurState[3] = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[3], 0);
        else
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[3], CALVILIO_Constants.nUpgrade_CurState[3]);

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[4]) == true)
            CALVILIO_Constants.nUpgrade_CurState[4] = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[4], 0);
        else
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[4], CALVILIO_Constants.nUpgrade_CurState[4]);

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[5]) == true)
            CALVILIO_Constants.nUpgrade_CurState[5] = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[5], 0);
        else
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[5], CALVILIO_Constants.nUpgrade_CurState[5]);

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[6]) == true)
            CALVILIO_Constants.nUpgrade_CurState[6] = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[6], 0);
        else
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[6], CALVILIO_Constants.nUpgrade_CurState[6]);

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[7]) == true)
            CALVILIO_Constants.nUpgrade_CurState[7] = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[7], 0);
        else
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[7], CALVILIO_Constants.nUpgrade_CurState[7]);

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[8]) == true)
            CALVILIO_Constants.nUpgrade_CurState[8] = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[8], 0);
        else
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[8], CALVILIO_Constants.nUpgrade_CurState[8]);


        // This copy is what puts the saved levels onto the boost items. The list must not hold
        // more items than nUpgrade_CurState has slots (nine); adding a boost without enlarging
        // both arrays throws here.
        for (int i = 0; i < pPurchaseItemsData_Boost.Count; i++)
        {
            pPurchaseItemsData_Boost.ElementAt(i).nCurUpgradeState = CALVILIO_Constants.nUpgrade_CurState[i];
        }

        // Recomputed last, so the constants match the levels just loaded.
        update_UpgradeInfo();
    }

    /// <summary>
    /// Turns each boost's level (0 to 5) into the value that gameplay reads from
    /// CALVILIO_Constants, and every switch maps an unknown level to its level-0 value. The
    /// constants hold only what the last call computed, so this must be called again after a level
    /// changes.
    /// </summary>
    public void update_UpgradeInfo()
    {
        float fe, f1;
        // fe is the current hero's EnergyIncreasingMaxVal as a percentage, so the two health
        // boosts scale with the selected hero. This needs pHeroData filled and nHeroIndex in
        // range.
        fe = pHeroData[nHeroIndex].EnergyIncreasingMaxVal * 100;

        switch (CALVILIO_Constants.nUpgrade_CurState[0])
        {
            case 0: f1 = 1f; break;
            case 1: f1 = 1.2f; break;
            case 2: f1 = 1.5f; break;
            // The achievement call runs every time this method sees level 3, not only when the
            // level is first reached. The same holds for the other completeAchivements calls
            // below.
            case 3: f1 = 1.9f; CALVILIO_Achivements.completeAchivements(8, 3, -1); break;
            case 4: f1 = 3f; break;
            case 5: f1 = 5f; break;
            default: f1 = 1; break;
        }
        CALVILIO_Constants.Multiplier_Bottle = f1;

        switch (CALVILIO_Constants.nUpgrade_CurState[1])
        {
            case 0: f1 = 1f; break;
            case 1: f1 = 1.2f; break;
            case 2: f1 = 1.5f; break;
            case 3: f1 = 1.9f; break;
            case 4: f1 = 3f; break;
            case 5: f1 = 5f; break;
            default: f1 = 1; break;
        }
        CALVILIO_Constants.Multiplier_Ball = f1;

        switch (CALVILIO_Constants.nUpgrade_CurState[2])
        {
            case 0: f1 = fe; break;
            case 1: f1 = fe + 2; break;
            case 2: f1 = fe + 4; break;
            case 3: f1 = fe + 6; break;
            case 4: f1 = fe + 9; break;
            case 5: f1 = fe + 13; CALVILIO_Achivements.completeAchivements(8, 5, -1); break;
            default: f1 = fe; break;
        }
        // Worked example: with EnergyIncreasingMaxVal 0.2, fe is 20 and level 3 gives 26, so
        // Multiplier_MedPlus becomes 0.26, the hero's own value plus six points.
        CALVILIO_Constants.Multiplier_MedPlus = f1 / 100;

        switch (CALVILIO_Constants.nUpgrade_CurState[3])
        {
            case 0: f1 = 2 * fe; break;
            case 1: f1 = 2 * fe + 3; break;
            case 2: f1 = 2 * fe + 5; break;
            case 3: f1 = 2 * fe + 8; break;
            case 4: f1 = 2 * fe + 10; break;
            case 5: f1 = 2 * fe + 15; break;
            default: f1 = 2 * fe; break;
        }
        // Starts from twice the hero's value: with fe 20, level 0 gives 0.4 and level 5 gives (40
        // + 15) / 100 = 0.55.
        CALVILIO_Constants.Multiplier_MedKit = f1 / 100;

        // Unlike the switches, this is not bounded: level 0 gives 1, level 5 gives 6, and any
        // larger stored level keeps raising the multiplier.
        CALVILIO_Constants.Multiplier_Score = (1+ CALVILIO_Constants.nUpgrade_CurState[4]);

        if (CALVILIO_Constants.nUpgrade_CurState[4] == 2)
            CALVILIO_Achivements.completeAchivements(8, 2, -1);

        // The two coin boosts share one duration table, from 10 at level 0 to 60 at level 5. The
        // magnet and shield tables below use different steps, so each table is kept separately.
        switch (CALVILIO_Constants.nUpgrade_CurState[5])
        {
            case 0: f1 = 10; break;
            case 1: f1 = 15; break;
            case 2: f1 = 20; break;
            case 3: f1 = 30; break;
            case 4: f1 = 45; break;
            case 5: f1 = 60; break;
            default: f1 = 10; break;
        }
        CALVILIO_Constants.fCoin_2x_TotTime = f1;

        switch (CALVILIO_Constants.nUpgrade_CurState[6])
        {
            case 0: f1 = 10; break;
            case 1: f1 = 15; break;
            case 2: f1 = 20; break;
            case 3: f1 = 30; break;
            case 4: f1 = 45; break;
            case 5: f1 = 60; break;
            default: f1 = 10; break;
        }
        CALVILIO_Constants.fCoin_3x_TotTime = f1;

        switch (CALVILIO_Constants.nUpgrade_CurState[7])
        {
            case 0: f1 = 10; break;
            case 1: f1 = 20; CALVILIO_Achivements.completeAchivements(8, 1, -1); break;
            case 2: f1 = 30; break;
            case 3: f1 = 45; break;
            case 4: f1 = 60; break;
            case 5: f1 = 90; break;
            default: f1 = 10; break;
        }
        CALVILIO_Constants.fMagnetPowerTotTime = f1;

        switch (CALVILIO_Constants.nUpgrade_CurState[8])
        {
            case 0: f1 = 10; break;
            case 1: f1 = 15; break;
            case 2: f1 = 20; break;
            case 3: f1 = 25; break;
            case 4: f1 = 30; break;
            case 5: f1 = 40; break;
            default: f1 = 10; break;
        }
        CALVILIO_Constants.fInvisbleMode_TotTime = f1;
    }
    /// <summary>
    /// Replaces the hero list, resets the selection to the first row and applies that hero's stats
    /// to PlayerObj. It must run before PurchaseItemsDataSelectionFromFile and
    /// HeroCharInstantiation, which index or size their work by pHeroData.
    /// </summary>
    void HeroDataSelection()
    {

        nHeroIndex = 0;

        pHeroData = new List<CALVILIO_HeroData>();
        pHeroData.Clear();

        // Hero rows are split on '~' and need ten fields: an int, a string, then eight floats,
        // read with the invariant culture as the data is written.
        for (int i = 0; i < CALVILIO_FileReading.nHeroTotCount; i++)
        {
            string[] stHeroData = CALVILIO_FileReading.HeroDatas[i].Split('~');
            int idx = int.Parse(stHeroData[0]);
            string heroName = stHeroData[1];
            float baseSpeed = float.Parse(stHeroData[2], CultureInfo.InvariantCulture);
            float minSpeed = float.Parse(stHeroData[3], CultureInfo.InvariantCulture);
            float maxSpeed = float.Parse(stHeroData[4], CultureInfo.InvariantCulture);
            float spdAccelFactor = float.Parse(stHeroData[5], CultureInfo.InvariantCulture);
            float energyDecPerSec = float.Parse(stHeroData[6], CultureInfo.InvariantCulture);
            float energyIncMin = float.Parse(stHeroData[7], CultureInfo.InvariantCulture);
            float energyIncMax = float.Parse(stHeroData[8], CultureInfo.InvariantCulture);
            float prevSpdProportion = float.Parse(stHeroData[9], CultureInfo.InvariantCulture);
            
            // The list keeps file order, so a hero's position in pHeroData, which nHeroIndex
            // selects, is its row number and not the id read from field 0.
            pHeroData.Add(new CALVILIO_HeroData(idx, heroName, baseSpeed, minSpeed, maxSpeed, spdAccelFactor, energyDecPerSec, energyIncMin, energyIncMax, prevSpdProportion));
        }

        HeroParametersSel();
    }
   /// <summary>
   /// Copies one hero's stats onto PlayerObj. The chained assignment gives speed, PrevSpeed,
   /// BaseSpeed and prevBaseSpeed the same base value, and MaxSpeed and PrevMaxSpeed likewise, so
   /// any earlier previous-speed values are overwritten.
   /// </summary>
   void HeroParametersSel()
	{
        PlayerObj.speed = PlayerObj.PrevSpeed = PlayerObj.BaseSpeed = PlayerObj.prevBaseSpeed = pHeroData[nHeroIndex].BaseSpeed;
        PlayerObj.MinSpeed = pHeroData[nHeroIndex].MinSpeed;
        PlayerObj.MaxSpeed = PlayerObj.PrevMaxSpeed = pHeroData[nHeroIndex].MaxSpeed;
        PlayerObj.SpeedAccelerationFactor = pHeroData[nHeroIndex].SpdAccelerationFactor;
        PlayerObj.EnergyDeAcceleratorFactorPerSecond = pHeroData[nHeroIndex].EnergyDeAccelerationFactorPerSecond;
        PlayerObj.EnergyDecMinVal = pHeroData[nHeroIndex].EnergyIncreasingMinValue;
        PlayerObj.EnergyDecMaxVal = pHeroData[nHeroIndex].EnergyIncreasingMaxVal;        
        PlayerObj.prevSpeedProportion = pHeroData[nHeroIndex].prevSpdProPortion;
    }

    /// <summary>
    /// The robber rows, in the hero rows' layout, and the robber's own path follower.
    /// </summary>
    void AIPlayerDataSelfrmFile()
    {
        // Each call creates a new list and, at the end, a new CALVILIO_PathInfo, replacing the
        // previous AI follower and any state it held.
        pAIPlayerData = new List<CALVILIO_AIPlayerData>();
        for (int i = 0; i < CALVILIO_FileReading.nAIPlayerCount; i++)
        {
            string[] st = CALVILIO_FileReading.AIPlayerDatas[i].Split('~');
            // Parsed inline with the same ten-field rule and invariant culture as hero rows. A
            // malformed row throws and leaves the list partly filled.
            pAIPlayerData.Add(new CALVILIO_AIPlayerData(int.Parse(st[0]), st[1], float.Parse(st[2], CultureInfo.InvariantCulture), float.Parse(st[3], CultureInfo.InvariantCulture), float.Parse(st[4], CultureInfo.InvariantCulture),
                float.Parse(st[5], CultureInfo.InvariantCulture), float.Parse(st[6], CultureInfo.InvariantCulture), float.Parse(st[7], CultureInfo.InvariantCulture), float.Parse(st[8], CultureInfo.InvariantCulture), float.Parse(st[9], CultureInfo.InvariantCulture)));
        }
        CALVILIO_AIPlayer.AI_PlayerObj = new CALVILIO_PathInfo();
    }

    /// <summary>
    /// Copies one AI row onto the shared follower that AIPlayerDataSelfrmFile creates, so that
    /// method must run first. aiIdx is not checked and must be a valid index into pAIPlayerData.
    /// </summary>
    void AIParametersSel(int aiIdx)
    {
        CALVILIO_PathInfo ai = CALVILIO_AIPlayer.AI_PlayerObj;
        ai.speed = ai.PrevSpeed = ai.BaseSpeed = ai.prevBaseSpeed = pAIPlayerData[aiIdx].BaseSpeed;
        ai.MinSpeed = pAIPlayerData[aiIdx].MinSpeed;
        ai.MaxSpeed = ai.PrevMaxSpeed = pAIPlayerData[aiIdx].MaxSpeed;
        ai.SpeedAccelerationFactor = pAIPlayerData[aiIdx].SpdAccelerationFactor;
        ai.EnergyDeAcceleratorFactorPerSecond = pAIPlayerData[aiIdx].EnergyDeAccelerationFactorPerSecond;
        ai.EnergyDecMinVal = pAIPlayerData[aiIdx].EnergyIncreasingMinValue;
        ai.EnergyDecMaxVal = pAIPlayerData[aiIdx].EnergyIncreasingMaxVal;
        ai.prevSpeedProportion = pAIPlayerData[aiIdx].prevSpdProPortion;
    }


    /// <summary>
    /// Maps a slot number to an asset number through Character_DisplayOrder. An index past the end
    /// of that array throws.
    /// </summary>
    public static int charDisplayMapping(int i)
    {
        return Character_DisplayOrder[i];
    }

    /// <summary>
    /// Loads the materials and instantiates one low prefab per hero. Slot i holds the asset
    /// numbered charDisplayMapping(i); for example, with a display order of {2, 0, 1}, slot 0 uses
    /// material and prefab 2.
    /// </summary>
    void HeroCharInstantiation()
	{
		pHeroTransperent_Material =  (Material)Resources.Load(CALVILIO_Constants.Path_HeroMat_Transparent, typeof(Material));
		pKick_TrailFireMaterial = (Material)Resources.Load("Objects/Materials/kick_FireTrail", typeof(Material));

		pHeroMaterials = new Material[pHeroData.Count];
		for (int i = 0; i < pHeroData.Count; i++) 
		{
            int j = charDisplayMapping(i);
            pHeroMaterials[i] = (Material)Resources.Load (CALVILIO_Constants.Path_HeroMaterials + j, typeof(Material));
		}
			
		
        // Adds CALVILIO_GameView to the player-tagged object only when it is missing, and calls
        // _Start only in that case, so an existing component is not restarted. If no object
        // carries the player tag, FindGameObjectWithTag returns null and this line throws.
        if (GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Player).GetComponent<CALVILIO_GameView>()==null)
            GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Player).AddComponent<CALVILIO_GameView>()._Start();


        HeroCharacters_Low = new GameObject[pHeroData.Count];

        for (int i = 0; i < HeroCharacters_Low.Length; i++)
        {
            int j = charDisplayMapping(i);
            // Copies are placed at (-1000, -1000, -1000) and turned 180 degrees around Y.
            // Resources.Load returns null for a missing prefab, and Instantiate then throws.
            HeroCharacters_Low[i] = Instantiate(Resources.Load(CALVILIO_Constants.Path_Hero_Prefab_Low + j), Vector3.one * -1000, Quaternion.Euler(0, 180, 0)) as GameObject;
            // Name and tag use the slot number i, not the asset number j. Each Tag_Hero plus
            // number tag must exist in the project's tag list, because assigning an undefined tag
            // raises an error. NameToLayer returns -1 for an unknown layer name.
            HeroCharacters_Low[i].name = CALVILIO_Constants.Hero_String + i.ToString();
            HeroCharacters_Low[i].tag = CALVILIO_Constants.Tag_Hero + i.ToString();
            HeroCharacters_Low[i].layer = LayerMask.NameToLayer(CALVILIO_Constants.layer_Characters);
        }

        CALVILIO_GameView.InstantiateCharacter_select();
    }

    /// <summary>
    /// Selects a hero by slot number without checking idx. The face sprite comes from
    /// heroFaceSprites at that same slot, so that array is indexed the same way as pHeroData.
    /// </summary>
    public void changeCharacter(int idx)
    {
        nHeroIndex = idx;
        CALVILIO_GameView.HeroFaceImg.sprite = CALVILIO_GameView.pHero.heroFaceSprites[nHeroIndex];

        HeroComponentsSel();
    }

}
