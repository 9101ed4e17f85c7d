using UnityEngine;

/// <summary>
/// The chase camera behind and above its target. The hero snaps it into place at a mission start
/// through these fields; CALVILIO_CamControl runs Follow every frame afterwards.
/// </summary>
public class CALVILIO_CamFollow
{
    public Transform camTarget;
    public GameObject _Go_CamIntro;
    public Quaternion currentRotation = Quaternion.identity;
    public Vector3 CamCurPos;
    public Vector3 mCamPrevPos;
    public Vector3 camPrevDir_Lookat = Vector3.forward;
    public float CamdistFrmTarget = 1.6f;
    public float CamheightFrmGround = 0.6f;
    public float fAngleNeedtoRotate;
    public float fAvgAngleToRotate;

    /// <summary>
    /// Turns towards the target's heading, keeps CamdistFrmTarget behind it and looks at it, with
    /// the look direction smoothed.
    /// </summary>
    public void Follow(Transform cam)
    {
        float k = Mathf.Clamp01(5f * Time.deltaTime);
        currentRotation = Quaternion.Euler(0f, Mathf.LerpAngle(cam.eulerAngles.y, camTarget.eulerAngles.y, k), 0);
        CamCurPos = camTarget.position - currentRotation * Vector3.forward * CamdistFrmTarget;
        cam.position = new Vector3(CamCurPos.x, camTarget.position.y + CamheightFrmGround + CALVILIO_Constants.fDist_GroundTo_HeroHead * 0.75f, CamCurPos.z);

        Vector3 dir = camTarget.position - cam.position;
        dir.Normalize();
        camPrevDir_Lookat = Vector3.Lerp(camPrevDir_Lookat, dir, k);
        camPrevDir_Lookat.Normalize();
        cam.LookAt(cam.position + camPrevDir_Lookat);
    }
}
