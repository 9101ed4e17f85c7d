/*
 * Builds and resets the scene objects around the chosen hero. HeroComponentsSel hides every
 * low-detail hero model, strips the unchosen ones, and equips the chosen one with its material,
 * animator, wrist marker and trigger colliders. It may then call Chase_RobbScene_DataSel, which
 * rebuilds the heroine and bag and clears the chase flags. Robbers are spawned one at a time by
 * AIPlayerSelection, which first destroys any robber found by tag. Surprise characters are made
 * once into a hidden pool of ten, which SurpriseAIPlayerDataSelection and destroy_SurprisePlayer
 * reuse. State is shared through fields such as nHeroIndex, nAIPlayerIndex and player, and through
 * static fields of CALVILIO_SurpriseAIplayer.
 */
using System;
using DG.Tweening;
using UnityEngine;
using CALVILIO.Game;
using CALVILIO.Assets.Script;
using System.Linq;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    /// <summary>
    /// nHeroIndex must already be set; the hero's tag, bone paths and material index are all
    /// derived from it.
    /// </summary>
    void HeroComponentsSel()
    {

        // Each model is first activated and parked at -1000. The chosen one stays active because
        // GameObject.Find and FindGameObjectWithTag below only see active objects.
        for (int i = 0; i < HeroCharacters_Low.Length; i++)
        {
            HeroCharacters_Low[i].SetActive(true);
            HeroCharacters_Low[i].transform.position = Vector3.one * -1000;
            if (i != nHeroIndex)
            {
                // Unchosen models lose their animation-state script and audio, and their Animator
                // is switched off, so only the chosen hero animates or plays sound.
                if (HeroCharacters_Low[i].GetComponent<CALVILIO_AnimStatesCntrler>() != null)
                    Destroy(HeroCharacters_Low[i].GetComponent<CALVILIO_AnimStatesCntrler>());
                if (HeroCharacters_Low[i].GetComponent<AudioSource>() != null)
                    Destroy(HeroCharacters_Low[i].GetComponent<AudioSource>());
                HeroCharacters_Low[i].GetComponent<Animator>().enabled = false;
                HeroCharacters_Low[i].SetActive(false);
            }
            else
            {
                HeroCharacters_Low[i].SetActive(true);
                // This is the same start pose that Chase_RobbScene_DataSel applies to player.
                HeroCharacters_Low[i].transform.position = new Vector3(1.1f, 0.042f, -69.751f);
                HeroCharacters_Low[i].transform.localRotation = Quaternion.Euler(new Vector3(0, -30, 0));
            }
        }
        // The tag is Tag_Hero followed by the index, so hero 2 must be tagged Tag_Hero + "2". The
        // camera then follows that object.
        player = GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Hero + nHeroIndex);
        pCalvilioCamControl.pCamFollow.camTarget = player.transform;
        // The wrist marker is created only when it is not already under the wrist bone, so
        // choosing the same hero again does not stack markers.
        if (GameObject.Find(CALVILIO_Constants.Hero_String + nHeroIndex + CALVILIO_Constants.Path_Hero_Wrist + "/" + CALVILIO_Constants.String_AIWrist) == null)
        {
            GameObject heroWrist = new GameObject(CALVILIO_Constants.String_AIWrist);
            heroWrist.transform.parent = GameObject.Find(CALVILIO_Constants.Hero_String + nHeroIndex + CALVILIO_Constants.Path_Hero_Wrist).transform;
            heroWrist.transform.localPosition = new Vector3(-0.00052f, 0.00027f, 0.00054f);
            heroWrist.transform.localScale = Vector3.one;
            heroWrist.transform.localRotation = Quaternion.Euler(new Vector3(-75, 0, 0));
        }
        // The marker is looked up by path in every case, so this works whether it was just created
        // or already existed.
        Hero_HandWristPos = GameObject.Find(CALVILIO_Constants.Hero_String + nHeroIndex + CALVILIO_Constants.Path_Hero_Wrist + "/" + CALVILIO_Constants.String_AIWrist);
        Hero_HandWristPos_Left = GameObject.Find(CALVILIO_Constants.Hero_String + nHeroIndex + CALVILIO_Constants.Path_Hero_Wrist_Left);
        Hero_HeadPos = GameObject.Find(CALVILIO_Constants.Hero_String + nHeroIndex + CALVILIO_Constants.Path_Hero_Head);
        // pHeroMaterials needs one entry per hero index.
        pHero_MeshRenderer = player.GetComponentInChildren<SkinnedMeshRenderer>();
        pHero_MeshRenderer.material = pHeroMaterials[nHeroIndex];
        // Root motion is off so that scripts, not the animation clips, move the hero.
        player.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(CALVILIO_Constants.Path_Controller_Hero) as RuntimeAnimatorController;
        player.GetComponent<Animator>().applyRootMotion = false;
        player.GetComponent<Animator>().enabled = true;
        // The script is added only when missing, since the loop above removes it from every model
        // not chosen in an earlier call.
        if (player.GetComponent<CALVILIO_AnimStatesCntrler>() == null)
            player.AddComponent<CALVILIO_AnimStatesCntrler>();
        GameObject giveRightHandInParent = GameObject.Find(CALVILIO_Constants.Hero_String + nHeroIndex + CALVILIO_Constants.Path_Hero_thingR);
        // A trigger box goes on the right-hand bone only when that bone has no Rigidbody; the
        // chest bone below follows the same rule.
        if (giveRightHandInParent.GetComponent<Rigidbody>() == null)
        {
            BoxCollider giveRightHand_collider = giveRightHandInParent.AddComponent<BoxCollider>();
            giveRightHand_collider.isTrigger = true;
            giveRightHand_collider.center = new Vector3(-0.0005f, 0.005f, 0f);
            giveRightHand_collider.size = new Vector3(0.004f, 0.01f, 0.002f);
        }
        GameObject chest_giveObjectInParent = GameObject.Find(CALVILIO_Constants.Hero_String + nHeroIndex + CALVILIO_Constants.Path_Hero_Chest);
        if (chest_giveObjectInParent.GetComponent<Rigidbody>() == null)
        {
            BoxCollider chestgive_collider = chest_giveObjectInParent.AddComponent<BoxCollider>();
            chestgive_collider.isTrigger = true;
            chestgive_collider.center = Vector3.zero;
            chestgive_collider.size = new Vector3(0.004f, 0.008f, 0.002f);
        }
        // The Body child gets a kinematic, gravity-free Rigidbody plus
        // CALVILIO_EnergyItemCollision. The Rigidbody lets trigger contacts register without
        // physics moving the hero.
        GameObject heroBodyInParent = player.transform.Find("Body").gameObject;
        if (heroBodyInParent.GetComponent<Rigidbody>() == null)
        {
            Rigidbody heroBody_collider = heroBodyInParent.AddComponent<Rigidbody>();
            heroBody_collider.isKinematic = true;
            heroBody_collider.useGravity = false;
            heroBodyInParent.AddComponent<CALVILIO_EnergyItemCollision>();
        }

        // Chase_RobbScene_DataSel reaches DestroyAllAIPlayersUsingTags, which sets nAIPlayerIndex
        // to -1. The saved value is restored before HeroParametersSel runs.
        var aiPlyrIndex = nAIPlayerIndex;
        // The scene is reset in mode 0, in mode 1 for missions up to 2, or whenever nScreenMode is
        // 0.
        if (nGameMode == 0 || (nGameMode == 1 && nMissionID <= 2) || CALVILIO_GameView.nScreenMode == 0)
            Chase_RobbScene_DataSel();
        nAIPlayerIndex = aiPlyrIndex;
        HeroParametersSel();

        // The shadow projector is created unless n3dModelUsageMode has just switched between 0 and
        // 1 in either direction. When the current and previous modes are equal, it is created.
        if (!(n3dModelUsageMode == 0 && n3dModelUsageMode_Prev == 1) && !(n3dModelUsageMode == 1 && n3dModelUsageMode_Prev == 0))
        {
            shadowprojectorCreation(true);
        }

        // Heroes 1, 3, 4 and 6 get the higher pitch. heroine_DataSel uses the same set to choose
        // the Hero_0 partner instead of Girl.
        if (nHeroIndex == 1 || nHeroIndex == 3 || nHeroIndex == 4 || nHeroIndex == 6)
        {
            _AudioSource5.pitch = 1.35f;
        }
        else
        {
            _AudioSource5.pitch = 1f;
        }
    }

    /// <summary>
    /// The hero returns to the start pose, robbers and path objects are removed, and the heroine is
    /// rebuilt. She is about 0.21 to the side, facing 150 against the hero's -30, so the two face
    /// each other (180 apart).
    /// </summary>
    public void Chase_RobbScene_DataSel()
    {
        player.transform.position = new Vector3(1.1f, 0.042f, -69.751f);
        player.transform.rotation = Quaternion.Euler(new Vector3(0, -30, 0));
        player.transform.localScale = new Vector3(1, 1, 1);
        // HeroAnimator is static and can be null; only when it is set is it forced back to Idle
        // with state 0.
        if (CALVILIO_AnimStatesCntrler.HeroAnimator != null)
        {
            CALVILIO_AnimStatesCntrler.HeroAnimator.StopPlayback();
            CALVILIO_AnimStatesCntrler.HeroAnimator.Play("Idle", 0);
            CALVILIO_AnimStatesCntrler.nHeroAnimState = 0;
        }
        DestroyAllAIPlayersUsingTags();
        PlayerObj.DestroyAllTypesofObjects(false);
        heroine_DataSel(new Vector3(0.887f, 0.042f, -69.669f), Quaternion.Euler(new Vector3(0, 150, 0)));
        // The bag is rebuilt on Heroine_Wrist, so heroine_DataSel must run first to point that
        // field at the new heroine.
        Destroy(Endless_Bag);
        EndlessBag_Creation(Heroine_Wrist.transform);
        // All chase-state flags return to false and the intro's progress to 0, so the scene
        // restarts from before the start button.
        bStrtButton = bPauseButton = bRobbingSceneFinished = bAIplayerStart = bBagInHeroinHand = bCamStartFollow = false;
        fdist_robbingscene = fTime_robbScene = 0f;
        pCalvilioCamControl.pCamFollow._Go_CamIntro.GetComponent<GameIntro>().resetAll();
    }
    /// <summary>
    /// The old heroine is deactivated before Destroy because Destroy only takes effect at frame
    /// end. While inactive, the old copy, which has the same name, cannot be returned by the wrist
    /// lookup below.
    /// </summary>
    public void heroine_DataSel(Vector3 pos, Quaternion rot)
    {
        if (Heroine != null)
            Heroine.SetActive(false);
        Destroy(Heroine);
        // Heroes 1, 3, 4 and 6 are paired with the Hero_0 model and pHeroMaterials[0]; every other
        // hero is paired with Girl.
        if (nHeroIndex == 1 || nHeroIndex == 3 || nHeroIndex == 4 || nHeroIndex == 6)
        {
            Heroine = Instantiate(Resources.Load("HeroMaterials/Hero_0"), pos, rot) as GameObject;
            Heroine.GetComponentInChildren<SkinnedMeshRenderer>().material = pHeroMaterials[0];
        }
        else
        {
            Heroine = Instantiate(Resources.Load("HeroMaterials/Girl"), pos, rot) as GameObject;
            SkinnedMeshRenderer[] Elements = Heroine.GetComponentsInChildren<SkinnedMeshRenderer>();
            // Every skinned renderer of the Girl model gets the Girl material.
            for (int i = 0; i < Elements.Count(); i++)
            {
                Elements[i].material = Resources.Load("HeroMaterials/Materials/Girl", typeof(Material)) as Material;
            }
        }
        Heroine.name = CALVILIO_Constants.Heroine_String;
        Heroine.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(CALVILIO_Constants.Path_Controller_Heroine) as RuntimeAnimatorController;
        Heroine.GetComponent<Animator>().applyRootMotion = false;
        Heroine_Wrist = GameObject.Find(CALVILIO_Constants.Heroine_String + CALVILIO_Constants.Path_Hero_Wrist);
        setLayerToAllChildrens(Heroine, CALVILIO_Constants.layer_Characters);
    }

    /// <summary>
    /// A pool of ten characters is filled from models AIPlayer0 to AIPlayer9, each parked at -2000
    /// facing 180. Their robber scripts are removed so they run no robber logic, and they stay
    /// inactive until chosen.
    /// </summary>
    void Surprise_CharInstantiation()
    {
        SurpriseCharacters = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            SurpriseCharacters[i] = Instantiate(Resources.Load(CALVILIO_Constants.Path_AIPlayerModels_Low + CALVILIO_Constants.AIPlayerString + i), Vector3.one * -2000, Quaternion.Euler(0, 180, 0)) as GameObject;
            SurpriseCharacters[i].GetComponentInChildren<SkinnedMeshRenderer>().material = Resources.Load(CALVILIO_Constants.Path_AIPlayerMaterials + CALVILIO_Constants.AIPlayerString + i, typeof(Material)) as Material;
            SurpriseCharacters[i].name = CALVILIO_Constants.SurpriseAIplayer;
            SurpriseCharacters[i].tag = CALVILIO_Constants.SurpriseAIplayer;
            SurpriseCharacters[i].layer = LayerMask.NameToLayer(CALVILIO_Constants.layer_Characters);
            Destroy(SurpriseCharacters[i].GetComponent<CALVILIO_AIPlayerAnimStateCtrl>());
            Destroy(SurpriseCharacters[i].GetComponent<CALVILIO_AIPlayer>());
            SurpriseCharacters[i].GetComponent<Animator>().runtimeAnimatorController = Resources.Load(CALVILIO_Constants.Path_Controller_SurpriseAIPlayer) as RuntimeAnimatorController;
            SurpriseCharacters[i].SetActive(false);
        }
    }
    /// <summary>
    /// Linear fog runs from 12 to 20 units; fogDensity only matters in Unity's exponential modes.
    /// </summary>
    void fogSelection(bool enable)
    {
        if (enable)
        {
            RenderSettings.fog = true;
            RenderSettings.fogColor = new Color(0.41960785f, 0.65882355f, 0.8980392f, 1) ;
            RenderSettings.fogMode = FogMode.Linear;
            RenderSettings.fogStartDistance = 12.0F;
            RenderSettings.fogEndDistance = 20.0f;
            RenderSettings.fogDensity = 0.05f;
        }
        else
        {
            RenderSettings.fog = false;
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Both model modes start at 0, so the first HeroComponentsSel sees them equal and creates
        // the shadow projector.
        Application.targetFrameRate = nTargetFrameRate = 60;
        n3dModelUsageMode = n3dModelUsageMode_Prev = 0;
    }

    public bool isConnectedInternet()
    {
        // Platform 2 always reports no connection; otherwise LAN/Wi-Fi or carrier data counts as
        // connected.
        if (CALVILIO_GameView.nGetCurrentPlatform() == 2)
            return false;
        return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork);
    }
    void DestroyAllObjectsUsingTAG(string tagName)
    {
        // Only active objects carry over into this search.
        GameObject[] destroyPlayerObject = GameObject.FindGameObjectsWithTag(tagName);
        foreach (GameObject rmvObject in destroyPlayerObject)
        {
            Destroy(rmvObject);
        }
    }

    /// <summary>
    /// Tags AIPlayer0 up to nAIPlayerCount-1 are searched. nAIPlayerIndex -1 then marks that no
    /// robber is selected.
    /// </summary>
    public void DestroyAllAIPlayersUsingTags()
    {
        for (int i = 0; i < CALVILIO_FileReading.nAIPlayerCount; i++)
        {
            Destroy(GameObject.FindGameObjectWithTag(CALVILIO_Constants.AIPlayerString + i));
        }
        if (AI_shadow_projector != null)
        {
            AI_shadow_projector.SetActive(false);
        }
        nAIPlayerIndex = -1;

    }
    /// <summary>
    /// Objects are kept but deactivated. Once inactive they can no longer be found by tag, so a
    /// second call skips them.
    /// </summary>
    public void DisableAllAIPlayersUsingTags()
    {
        for (int i = 0; i < CALVILIO_FileReading.nAIPlayerCount; i++)
        {
            if (GameObject.FindGameObjectWithTag(CALVILIO_Constants.AIPlayerString + i) != null)
            {
                GameObject.FindGameObjectWithTag(CALVILIO_Constants.AIPlayerString + i).SetActive(false);
            }
        }
        nAIPlayerIndex = -1;
    }
    /// <summary>
    /// Replaces any robber by robber aiIdx (model, tag AIPlayer + aiIdx, robber animator) with its
    /// data, at the given path point.
    /// </summary>
    public void AIPlayerSelection(int aiIdx, int pathID, int pointID)
    {
        // Any existing robber is removed first, so at most one robber tagged this way exists after
        // the call.
        DestroyAllAIPlayersUsingTags();
        // Mode 0 loads the low-detail model path; any other mode loads the full models.
        GameObject ai = Instantiate(Resources.Load((n3dModelUsageMode == 0 ? CALVILIO_Constants.Path_AIPlayerModels_Low : CALVILIO_Constants.Path_AIPlayerModels) + CALVILIO_Constants.AIPlayerString + aiIdx)) as GameObject;
        ai.SetActive(true);
        ai.tag = CALVILIO_Constants.AIPlayerString + aiIdx;
        setLayerToAllChildrens(ai, CALVILIO_Constants.layer_Characters);
        ai.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(CALVILIO_Constants.Path_Controller_AIPlayer) as RuntimeAnimatorController;
        ai.GetComponent<Animator>().applyRootMotion = false;
        // The robber models carry these two scripts; a model without them gets them here.
        if (ai.GetComponent<CALVILIO_AIPlayerAnimStateCtrl>() == null)
            ai.AddComponent<CALVILIO_AIPlayerAnimStateCtrl>();
        if (ai.GetComponent<CALVILIO_AIPlayer>() == null)
            ai.AddComponent<CALVILIO_AIPlayer>();
        // The index is recorded first, then the static components are initialised, parameters
        // applied, and the robber restarted at pathID/pointID.
        nAIPlayerIndex = aiIdx;
        CALVILIO_AIPlayer.init_AiplayerComponents();
        AIParametersSel(aiIdx);
        CALVILIO_AIPlayer.AI_player_Restart(pathID, pointID);
    }

    /// <summary>
    /// Spawn step 14: with the chance nSurpriseAI_SelProb, one of the hidden surprise characters
    /// stands 15 ahead on the hero's path, in the centre lane, with a random action.
    /// </summary>
    public void SurpriseAIPlayerDataSelection()
    {
        // All three draws use this seeded generator in a fixed order: chance, character, then
        // action. Reordering them changes the outcome for the same seed.
        System.Random seeded = CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_AISurprise;
        // Nothing happens if a surprise character is already out or the 0–100 draw is not below
        // nSurpriseAI_SelProb.
        if (CALVILIO_SurpriseAIplayer.SurpriseAI != null || CALVILIO_GameView.RandomValueGen_Obj(0, 100, seeded, "sysRandomWithSeed_AISurprise") >= CALVILIO_Constants.nSurpriseAI_SelProb)
            return;
        int pid = PlayerObj.currentPathIndex;
        float fDist = PlayerObj.fDistFrmStrtPnt + 15f;
        // Spawning is skipped near the path end: with a path length of 100 and the hero at 84, 99
        // exceeds 98.
        if (fDist > PlayerObj.pathLength[pid] - 2f)
            return;
        if (CALVILIO_SurpriseAIplayer.Surprise_PlayerObj == null)
            CALVILIO_SurpriseAIplayer.Surprise_PlayerObj = new CALVILIO_PathInfo();
        CALVILIO_SurpriseAIplayer.Surprise_PlayerObj.currentPathIndex = pid;

        GameObject ai = SurpriseCharacters[CALVILIO_GameView.RandomValueGen_Obj(0, SurpriseCharacters.Length, seeded, "sysRandomWithSeed_AISurprise")];
        ai.SetActive(true);
        // On reverse traversal the distance is mirrored: length 100 and fDist 40 give 60. Offset 0
        // is the centre.
        ai.transform.position = CALVILIO_SurpriseAIplayer.Surprise_PlayerObj.findPos(pid, PlayerObj.bTraverseReverse ? PlayerObj.pathLength[pid] - fDist : fDist, 0);
        // The hero's height is replaced by the character's own, so it turns only around the
        // vertical axis.
        ai.transform.LookAt(new Vector3(player.transform.position.x, ai.transform.position.y, player.transform.position.z));
        // The component is added per spawn and removed again in destroy_SurprisePlayer, which
        // keeps the pooled object reusable.
        ai.AddComponent<CALVILIO_SurpriseAIplayer>();
        CALVILIO_SurpriseAIplayer.SurpriseAI = ai;
        CALVILIO_SurpriseAIplayer.surpriseAIAnimator = ai.GetComponent<Animator>();
        CALVILIO_SurpriseAIplayer.bCanStart = false;
        CALVILIO_SurpriseAIplayer.setSurprisePlayerAction(CALVILIO_GameView.RandomValueGen_Obj(0, 3, seeded, "sysRandomWithSeed_AISurprise"));
        isSurpriseAiAvailable = true;
    }

    /// <summary>
    /// The surprise character goes back to hiding at -2000, to be used again.
    /// </summary>
    public void destroy_SurprisePlayer()
    {
        // The static references and flags are cleared even when no character is out.
        if (CALVILIO_SurpriseAIplayer.SurpriseAI != null)
        {
            Destroy(CALVILIO_SurpriseAIplayer.SurpriseAI.GetComponent<CALVILIO_SurpriseAIplayer>());
            CALVILIO_SurpriseAIplayer.SurpriseAI.transform.position = Vector3.one * -2000;
            CALVILIO_SurpriseAIplayer.SurpriseAI.SetActive(false);
        }
        CALVILIO_SurpriseAIplayer.SurpriseAI = null;
        CALVILIO_SurpriseAIplayer.bCanStart = false;
        isSurpriseAiAvailable = false;
    }

    /// <summary>
    /// Clears per-run leftovers: the surprise character, thrown, kicked and finish objects, and the
    /// collectibles.
    /// </summary>
    public void destroyUnwantedGameobjects()
    {
        destroy_SurprisePlayer();
        DestroyAllObjectsUsingTAG(CALVILIO_Constants.Tag_ThrowObj);
        Destroy(GameObject.Find("700"));
        DestroyAllObjectsUsingTAG(CALVILIO_Constants.Tag_KickObj);
        DestroyAllObjectsUsingTAG(CALVILIO_Constants.Tag_Finish);
        // -1 marks that no object is picked.
        CALVILIO_Objects.PickedObj_InstanceID = -1;
        bThrwObjPicked = false;
        // Each Find returns a single object, so up to ten are removed. Deactivating first keeps
        // the next Find from returning one that is still pending destruction.
        for (int i = 0; i < 10; i++)
        {
            GameObject surpriseThrowObj = GameObject.Find(CALVILIO_Constants.SurpriseAIplayer + CALVILIO_Constants.Tag_ThrowObj);
            if (surpriseThrowObj != null)
                surpriseThrowObj.SetActive(false);
            Destroy(surpriseThrowObj);
        }

        if (BB_CollectionItem != null)
        {
            Destroy(BB_CollectionItem);
        }
        if (BB_CollectionItemGlow != null)
        {
            Destroy(BB_CollectionItemGlow);
        }
        if (missionEndWall != null)
        {
            Destroy(missionEndWall);
        }
        if (Endless_Bag != null)
        {
            Destroy(Endless_Bag);
        }
        // The fields are nulled so later null checks see them as gone right away, before the
        // deferred Destroy completes.
        BB_CollectionItem = BB_CollectionItemGlow = missionEndWall = Endless_Bag = null;
    }
}
