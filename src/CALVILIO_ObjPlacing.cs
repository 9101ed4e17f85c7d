using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns the scene objects of the placed-object lists, like CALVILIO_MovingObjPlacing does for
/// vehicles. Every object goes exactly to ObjPos x/z, because the code finds an object's data
/// entry by comparing positions. Templates are built out of view at (300, -100, 300).
/// </summary>
public class CALVILIO_ObjPlacing : MonoBehaviour
{
    public static GameObject EndWall;
    public static GameObject Bag;
    public static GameObject Suitcase;
    public static GameObject BB_DestinationArea;
    public static GameObject Throw_BottleCrackAnim;
    public static GameObject Anim_coin;
    public static GameObject Anim_coin_2x;
    public static GameObject Anim_coin_3x;
    public static GameObject coll_Hat;
    public static GameObject coll_Cooler;
    public static GameObject coll_Ring;
    public static GameObject coll_Chain;
    public static GameObject coll_Necklace;
    public static GameObject coll_Necklace1;
    public static GameObject coll_Necklace2;

    public static List<GameObject> dynObjList = new List<GameObject>();
    public static List<GameObject> splPowersInstanceList = new List<GameObject>();
    public static List<GameObject> missionObjInstanceList = new List<GameObject>();
    public static List<GameObject> Coin_PlacingList = new List<GameObject>();
    public static List<GameObject> GlowList = new List<GameObject>();

    // Character codes of the letters, indexed by letter id.
    public static int[] Alphabetics;

    static Texture CoinTexture;
    static Dictionary<string, GameObject> Templates = new Dictionary<string, GameObject>();
    static Vector3 TemplatePos = new Vector3(300f, -100f, 300f);

    public static void objInstantiating()
    {
        Templates.Clear();
        EndWall = getTemplate("Objects/EndWall");
        Bag = getTemplate("Objects/Bag");
        Suitcase = getTemplate("Objects/Suitcase");
        BB_DestinationArea = getTemplate("Objects/BB_DestinationArea");
        Throw_BottleCrackAnim = getTemplate("Objects/Throw_BottleCrackAnim");
        Anim_coin = getTemplate("Objects/Anim_coin");
        Anim_coin_2x = getTemplate("Objects/Anim_coin_2x");
        Anim_coin_3x = getTemplate("Objects/Anim_coin_3x");
        coll_Hat = getTemplate("Objects/coll_Hat");
        coll_Cooler = getTemplate("Objects/coll_Cooler");
        coll_Ring = getTemplate("Objects/coll_Ring");
        coll_Chain = getTemplate("Objects/coll_Chain");
        coll_Necklace = getTemplate("Objects/coll_Necklace");
        coll_Necklace1 = getTemplate("Objects/coll_Necklace1");
        coll_Necklace2 = getTemplate("Objects/coll_Necklace2");
        Alphabetics = new int[26];
        for (int i = 0; i < 26; i++)
        {
            Alphabetics[i] = 'A' + i;
        }
        CoinTexture = CALVILIO_Hero.CoinYellow;
    }

    static GameObject getTemplate(string path)
    {
        if (!Templates.ContainsKey(path))
        {
            Templates[path] = Instantiate(Resources.Load(path), TemplatePos, Quaternion.identity) as GameObject;
        }
        return Templates[path];
    }

    // One clone at the entry's position (x/z exact) with objRot.z as the yaw, named after the id.
    static GameObject place(string path, CALVILIO_ObjInfo info, string tag)
    {
        GameObject go = Instantiate(getTemplate(path), new Vector3(info.ObjPos.x, info.ObjPos.y, info.ObjPos.z), Quaternion.Euler(0, info.objRot.z, 0));
        go.name = info.objID.ToString();
        if (tag != null)
        {
            go.tag = tag;
        }
        go.layer = LayerMask.NameToLayer(CALVILIO_Constants.layer_CollisionCheck);
        return go;
    }

    static void destroyAll(List<GameObject> list)
    {
        foreach (GameObject each in list)
        {
            if (each != null)
                Destroy(each);
        }
        list.Clear();
    }

    /// <summary>
    /// Obstacles are tagged as such; kick (4) and throw (6) objects stay untagged until they are
    /// launched, and get no Rigidbody here.
    /// </summary>
    public static void objPlaceAtRuntime(ref List<CALVILIO_ObjInfo> objData)
    {
        for (int i = 0; i < objData.Count; i++)
        {
            string tag = CALVILIO_Constants.Tag_DynamicObj;
            switch (objData[i].objType)
            {
                case 4: case 6: tag = null; break;
                case 7: tag = CALVILIO_Constants.Tag_Coin; break;
                case 8: tag = CALVILIO_Constants.Tag_EnergyItem; break;
                case 9: tag = CALVILIO_Constants.Tag_SplPowers; break;
            }
            dynObjList.Add(place("Objects/" + objData[i].objName, objData[i], tag));
        }
    }

    /// <summary>
    /// A held or flying object is destroyed as well, so its ids are reset.
    /// </summary>
    public static void objDestruction()
    {
        destroyAll(dynObjList);
        CALVILIO_Objects.PickedObj_InstanceID = -1;
        CALVILIO_Objects.kickObj_InstanceID = -1;
    }

    public static void Coin_Placing(ref List<CALVILIO_ObjInfo> coins)
    {
        for (int i = 0; i < coins.Count; i++)
        {
            GameObject coin = place("Objects/Coin", coins[i], CALVILIO_Constants.Tag_Coin);
            setTexture(coin);
            Coin_PlacingList.Add(coin);
        }
    }

    public static void Coin_Destruction()
    {
        destroyAll(Coin_PlacingList);
    }

    public static void Rotation_Coin()
    {
        addRotation(Coin_PlacingList);
    }

    static void addRotation(List<GameObject> list)
    {
        foreach (GameObject each in list)
        {
            if (each.GetComponent<CALVILIO_CoinRotation>() == null)
                each.AddComponent<CALVILIO_CoinRotation>();
        }
    }

    /// <summary>
    /// 1 yellow, 2 orange (2x), 3 blue (3x): the texture of the live coins and of later ones.
    /// </summary>
    public static void Change_CoinTexture(int mult)
    {
        CoinTexture = mult == 3 ? CALVILIO_Hero.CoinBlue_3X : (mult == 2 ? CALVILIO_Hero.CoinOrange_2X : CALVILIO_Hero.CoinYellow);
        foreach (GameObject each in Coin_PlacingList)
        {
            if (each != null)
                setTexture(each);
        }
    }

    static void setTexture(GameObject coin)
    {
        Renderer renderer = coin.GetComponentInChildren<Renderer>();
        if (renderer != null && CoinTexture != null)
            renderer.material.mainTexture = CoinTexture;
    }

    /// <summary>
    /// In a coin-collection mission the items are coins; otherwise collection items named by
    /// their item id.
    /// </summary>
    public static void CollectionItemPlacing(ref List<CALVILIO_ObjInfo> items)
    {
        CALVILIO_Missions mission = CALVILIO_GameView.pHero.pMissionData;
        bool bCoins = mission.nMissionType == 0 && mission.nCollectionInnerItemType == 0;
        for (int i = 0; i < items.Count; i++)
        {
            GameObject go = bCoins ? place("Objects/Coin", items[i], CALVILIO_Constants.Tag_Coin)
                                   : place("Objects/CollectionItem_" + items[i].objID, items[i], CALVILIO_Constants.Tag_CollectionObj);
            if (bCoins)
                setTexture(go);
            missionObjInstanceList.Add(go);
        }
    }

    public static void collectionItemsDestruction()
    {
        destroyAll(missionObjInstanceList);
    }

    public static void Rotate_CollectionItems_Coins()
    {
        addRotation(missionObjInstanceList);
    }

    /// <summary>
    /// objID is the index into Alphabetics; the object is named by its letter.
    /// </summary>
    public static void wordPlacing(ref List<CALVILIO_ObjInfo> letters)
    {
        for (int i = 0; i < letters.Count; i++)
        {
            string letter = ((char)Alphabetics[letters[i].objID]).ToString();
            GameObject go = place(CALVILIO_Constants.Path_Alphabetics + letter, letters[i], CALVILIO_Constants.Tag_Letter);
            go.name = letter;
            missionObjInstanceList.Add(go);
        }
    }

    /// <summary>
    /// Rebuilds all power instances (the list may have lost entries), each over a glow marker.
    /// </summary>
    public static void splPowersPlacing(ref List<CALVILIO_ObjInfo> powers)
    {
        splPowersobjDestruction();
        glowObjDestruction();
        for (int i = 0; i < powers.Count; i++)
        {
            splPowersInstanceList.Add(place("Objects/spl_" + powers[i].objID, powers[i], CALVILIO_Constants.Tag_SplPowers));
            GlowList.Add(place("Objects/Glow", powers[i], CALVILIO_Constants.Tag_Glow));
        }
    }

    public static void splPowersobjDestruction()
    {
        destroyAll(splPowersInstanceList);
    }

    public static void glowObjDestruction()
    {
        destroyAll(GlowList);
    }

    public static void destroy_GlowObjBased_GivenPos(Vector3 pos)
    {
        for (int i = GlowList.Count - 1; i >= 0; i--)
        {
            if (GlowList[i] == null || (GlowList[i].transform.position.x == pos.x && GlowList[i].transform.position.z == pos.z))
            {
                if (GlowList[i] != null)
                    Destroy(GlowList[i]);
                GlowList.RemoveAt(i);
            }
        }
    }
}
