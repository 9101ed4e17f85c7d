using UnityEngine;

/// <summary>
/// The robbery-intro camera: from the pose the camera has when the intro starts it turns
/// towards the object CamIntroTarget, until the follow camera takes over.
/// </summary>
public class GameIntro : MonoBehaviour
{
    float fTime;
    bool bStrtPoseSaved;
    Vector3 strtPos;
    Quaternion strtRot;
    GameObject target;

    /// <summary>
    /// Puts the intro back to its start: the camera to its start pose and the timer to 0.
    /// </summary>
    public void resetAll()
    {
        fTime = 0;
        if (bStrtPoseSaved && Camera.main != null)
        {
            Camera.main.transform.position = strtPos;
            Camera.main.transform.rotation = strtRot;
        }
        bStrtPoseSaved = false;
    }

    void LateUpdate()
    {
        if (!CALVILIO_Hero.bStrtButton || CALVILIO_Hero.bCamStartFollow || CALVILIO_Hero.bPauseButton || Camera.main == null)
        {
            return;
        }
        Transform cam = Camera.main.transform;
        if (!bStrtPoseSaved)
        {
            strtPos = cam.position;
            strtRot = cam.rotation;
            bStrtPoseSaved = true;
        }
        if (target == null)
        {
            target = GameObject.Find(CALVILIO_Constants.CamIntroTarget);
        }
        fTime += Time.deltaTime;
        if (target != null)
        {
            Vector3 dir = Vector3.Lerp(strtRot * Vector3.forward, (target.transform.position - strtPos).normalized, Mathf.Clamp01(fTime));
            cam.LookAt(cam.position + dir);
        }
    }
}
