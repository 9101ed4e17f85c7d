using UnityEngine;

public class CALVILIO_ThrowObjects : MonoBehaviour
{
    public Rigidbody Rb;

    public float fMovForce = 1.5f;
    public Vector3 dir;
    public Vector3 vel;
    bool bLaunched = false;

    /// <summary>
    /// Stays kinematic without gravity until it is thrown or knocked, so it holds its place.
    /// </summary>
    void Start()
    {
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
        if (!CALVILIO_Hero.bGameOver && !bLaunched)
        {
            // Thrown from the hand: the velocity is set directly, with half of it as torque.
            if (CALVILIO_Hero.bPickdObjCanThrow)
            {
                Rb.isKinematic = false;
                Rb.useGravity = true;
                bLaunched = true;
                Rb.velocity = vel;
                Rb.AddTorque(vel / 2.0f);
            }
            // Knocked aside by the hero running into it.
            else if (CALVILIO_Hero.bThrowObjMoving)
            {
                Rb.isKinematic = false;
                Rb.AddForce(dir * fMovForce, ForceMode.Impulse);
                Rb.useGravity = true;
                bLaunched = true;
            }
        }
    }
}
