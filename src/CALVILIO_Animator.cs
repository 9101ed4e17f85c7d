using UnityEngine;

/// <summary>
/// A one-shot tween polled every frame: the first easeFunctions call after construction or
/// resetAllValues starts the clock, and once duration has passed the end value is returned and
/// isAnimFinished is true.
/// </summary>
public class CALVILIO_Animator
{
    bool bStarted;
    bool bFinished;
    float fStrtTime;

    /// <summary>
    /// easeType 0 is linear, 1 cubic in-out, 2 back out, 3 back in-out.
    /// </summary>
    public float easeFunctions(float from, float to, float duration, int easeType)
    {
        if (!bStarted)
        {
            bStarted = true;
            fStrtTime = Time.time;
        }
        float t = Time.time - fStrtTime;
        if (bFinished || t >= duration)
        {
            bFinished = true;
            return to;
        }
        switch (easeType)
        {
            case 1: return CALVILIO_EaseFunction.Cubic_easeInOut(t, from, to, duration);
            case 2: return CALVILIO_EaseFunction.Back_easeOut(t, from, to, duration);
            case 3: return CALVILIO_EaseFunction.Back_easeInOut(t, from, to, duration);
            default: return CALVILIO_EaseFunction.Linear_ease(t, from, to, duration);
        }
    }

    public bool isAnimFinished()
    {
        return bFinished;
    }

    public void resetAllValues()
    {
        bStarted = bFinished = false;
    }

    /// <summary>
    /// Rational quadratic Bezier from p0 through p1 to p2 at t in [0, 1]; k weights the control
    /// point (1 is the plain curve, larger pulls the curve towards p1).
    /// </summary>
    public static Vector3 Bezier_3D(Vector3 p0, Vector3 p1, Vector3 p2, float t, float k)
    {
        float u = 1 - t;
        float w0 = u * u, w1 = 2 * u * t * k, w2 = t * t;
        return (w0 * p0 + w1 * p1 + w2 * p2) / (w0 + w1 + w2);
    }
}
