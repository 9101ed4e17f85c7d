/*
 * Spins the object about its Y axis, but only while CALVILIO_Hero's static flags show play
 * running.
 */
using UnityEngine;
public class CALVILIO_CoinRotation : MonoBehaviour
{

    public float RotateSpeed = 20f;

    // Update is called once per frame
    void Update()
    {
        if (CALVILIO_Hero.bStrtButton && !CALVILIO_Hero.bPauseButton && CALVILIO_Hero.bRobbingSceneFinished && !CALVILIO_Hero.bGameOver && !CALVILIO_Hero.bLevelUp)
        {
            // Turns RotateSpeed times 6 degrees per second, so the default 20 gives 120 degrees
            // each second.
            transform.Rotate(new Vector3(0, RotateSpeed * Time.deltaTime * 6.0f, 0));
        }
    }

}
