/*
 * Holds a rigidbody still until a static flag on CALVILIO_Hero releases it once, either thrown
 * with a set velocity and spin or pushed by an impulse.
 */
using UnityEngine;

public class CALVILIO_KickObjects : MonoBehaviour
{
    public Rigidbody Rb;

    public float fForce;
    public float fMovForce = 1.5f;
    public Vector3 dir;
    public Vector3 vel;
    bool btest = false;

        void Start()
    {
        // Needs a Rigidbody on the same object; it starts kinematic and without gravity, so it
        // stays put until released.
        Rb = GetComponent<Rigidbody>();
        Rb.mass = 1.0f;
        Rb.drag = 0;
        Rb.angularDrag = 0;
        Rb.isKinematic = true;
        Rb.useGravity = false;
        Rb.collisionDetectionMode = CollisionDetectionMode.Discrete;
    }
    void FixedUpdate()
    {
        if (!CALVILIO_Hero.bGameOver)
        {

            // btest makes the release one-shot. The first branch sets it, so the second branch
            // cannot also run in the same step.
            if (CALVILIO_Hero.bkickObjFly && !btest)
            {
                Rb.isKinematic = false;
                Rb.useGravity = true;
                btest = true;
                Rb.velocity = vel;
                Rb.AddTorque(vel/ 2.0f);
            }
            if (CALVILIO_Hero.bKickObjMoving && !btest && CALVILIO_AnimStatesCntrler.nHeroAnimState != 2)
            {
                Rb.isKinematic = false;
                // With mass 1 and a unit dir, the impulse changes velocity by 1.5 units per second
                // along dir.
                Rb.AddForce(dir * fMovForce, ForceMode.Impulse);
                Rb.useGravity = true;
                btest = true;
            }
        }
    }
}
