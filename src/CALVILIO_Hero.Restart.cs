/*
 * Spawns a bag or suitcase at a given transform, and restarts play by setting a restart flag,
 * calling setLevelData(-1) and placing the player at the start point.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    private void EndlessBag_Creation(Transform trans)
    {
        // Hero indices 1, 3, 4 and 6 get the suitcase; any other index, such as 2, gets the bag.
        if (nHeroIndex != 1 && nHeroIndex != 3 && nHeroIndex != 4 && nHeroIndex != 6)
        {
        

            Endless_Bag = Instantiate(CALVILIO_ObjPlacing.Bag, trans.position, trans.rotation);

        }
        else
        {
                
           
            Endless_Bag = Instantiate(CALVILIO_ObjPlacing.Suitcase, trans.position, trans.rotation);
        }

        Endless_Bag.name = CALVILIO_Constants.EndlessBag;
        Endless_Bag.tag = CALVILIO_Constants.Tag_Bag;

    }


    public void ReStartGame()
    {

        bRestart = true;
        setLevelData(-1);
        // The last pointPos index selects x, y or z for the start path and point.
        player.transform.position = new Vector3(PlayerObj.pointPos[PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint, 0], PlayerObj.pointPos[PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint, 1], PlayerObj.pointPos[PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint, 2]);

    }


}
