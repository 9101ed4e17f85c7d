using UnityEngine;

/// <summary>
/// Penner easing curves. Every curve takes (t, start, end, duration): the value at time t of a
/// move from start to end that lasts duration. The curves do not clamp t; callers stop or clamp
/// on their own.
/// </summary>
public static class CALVILIO_EaseFunction
{
    public static float Linear_ease(float t, float start, float end, float duration)
    {
        return (end - start) * t / duration + start;
    }

    public static float Cubic_easeInOut(float t, float start, float end, float duration)
    {
        float c = end - start;
        t /= duration / 2;
        if (t < 1)
        {
            return c / 2 * t * t * t + start;
        }
        t -= 2;
        return c / 2 * (t * t * t + 2) + start;
    }

    public static float Back_easeOut(float t, float start, float end, float duration)
    {
        float c = end - start;
        float s = 1.70158f;
        t = t / duration - 1;
        return c * (t * t * ((s + 1) * t + s) + 1) + start;
    }

    public static float Back_easeInOut(float t, float start, float end, float duration)
    {
        float c = end - start;
        float s = 1.70158f * 1.525f;
        t /= duration / 2;
        if (t < 1)
        {
            return c / 2 * (t * t * ((s + 1) * t - s)) + start;
        }
        t -= 2;
        return c / 2 * (t * t * ((s + 1) * t + s) + 2) + start;
    }

    /// <summary>
    /// Quadratic Bezier curve from p0 through the control point p1 to p2, at t in [0, 1].
    /// </summary>
    public static Vector3 getBezierCurve(Vector3 p0, Vector3 p1, Vector3 p2, float t)
    {
        float u = 1 - t;
        return u * u * p0 + 2 * u * t * p1 + t * t * p2;
    }
}
