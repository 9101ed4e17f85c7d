using UnityEngine;

/// <summary>
/// Sits on the main camera. The intro rig (GameIntro) drives the camera until the hero sets
/// bCamStartFollow; from then on the camera follows the hero.
/// </summary>
public class CALVILIO_CamControl : MonoBehaviour
{
    public CALVILIO_CamFollow pCamFollow;

    public void _Start()
    {
        pCamFollow = new CALVILIO_CamFollow();
        pCamFollow._Go_CamIntro = new GameObject("CamIntro");
        pCamFollow._Go_CamIntro.AddComponent<GameIntro>();
    }

    void LateUpdate()
    {
        if (pCamFollow != null && pCamFollow.camTarget != null && CALVILIO_Hero.bCamStartFollow && !CALVILIO_Hero.bPauseButton)
        {
            pCamFollow.Follow(transform);
        }
    }
}
