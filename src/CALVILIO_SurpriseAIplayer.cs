using UnityEngine;

/// <summary>
/// The surprise pedestrian on the hero's path, built from one of the hidden surprise characters.
/// It waits until the hero starts it (bCanStart), then does its action: 0 throws a bottle at the
/// hero, 1 charges at the hero (2 is "wait, then charge", switched to 1 by the hero).
/// </summary>
public class CALVILIO_SurpriseAIplayer : MonoBehaviour
{
    public static GameObject SurpriseAI;
    public static int playerAction;
    public static bool bCanStart;
    public static Animator surpriseAIAnimator;
    public static CALVILIO_PathInfo Surprise_PlayerObj;
    bool bThrown;

    public static void setSurprisePlayerAction(int action)
    {
        playerAction = action;
        surpriseAIAnimator.SetInteger("AnimState", action);
    }

    void Update()
    {
        if (!bCanStart || CALVILIO_Hero.bGameOver || CALVILIO_Hero.bPauseButton || SurpriseAI != gameObject)
        {
            return;
        }
        Transform hero = CALVILIO_GameView.pHero.player.transform;
        transform.LookAt(new Vector3(hero.position.x, transform.position.y, hero.position.z));
        if (playerAction == 0 && !bThrown)
        {
            // The bottle is aimed at the hero's chest and flies in a straight line.
            bThrown = true;
            GameObject bottle = Instantiate(Resources.Load("Objects/Bottle"), transform.position + Vector3.up * CALVILIO_Constants.HeroHeight, Quaternion.identity) as GameObject;
            bottle.name = CALVILIO_Constants.SurpriseAIplayer + CALVILIO_Constants.Tag_ThrowObj;
            bottle.tag = CALVILIO_Constants.Tag_ThrowObj;
            Rigidbody rb = bottle.AddComponent<Rigidbody>();
            rb.useGravity = false;
            rb.velocity = (hero.position + Vector3.up * (CALVILIO_Constants.HeroHeight / 2) - bottle.transform.position).normalized * 6f;
            Destroy(bottle, 3f);
        }
        else if (playerAction == 1)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(hero.position.x, transform.position.y, hero.position.z), 2.5f * Time.deltaTime);
        }
    }
}
