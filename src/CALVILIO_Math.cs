using UnityEngine;

/// <summary>
/// Angle and rotation helpers for the direction maps and the kick/throw aim.
/// </summary>
public static class CALVILIO_Math
{
    /// <summary>
    /// Signed angle in degrees, on the XZ plane, from forward to the direction source -> target;
    /// positive when the target lies to the right. The result is in [-180, 180].
    /// </summary>
    public static float AngleBtwPoints(Vector3 source, Vector3 target, Vector3 forward)
    {
        float fDirAngle = Mathf.Atan2(target.x - source.x, target.z - source.z) * 57.29578f;
        float fFwdAngle = Mathf.Atan2(forward.x, forward.z) * 57.29578f;
        float fAngle = fDirAngle - fFwdAngle;
        if (fAngle > 180f)
        {
            fAngle -= 360f;
        }
        else if (fAngle < -180f)
        {
            fAngle += 360f;
        }
        return fAngle;
    }

    /// <summary>
    /// Rotates point by angleDeg degrees about axis through pivot.
    /// </summary>
    public static Vector3 RotatePoint_ByAxis(Vector3 point, float angleDeg, Vector3 axis, Vector3 pivot)
    {
        return pivot + Quaternion.AngleAxis(angleDeg, axis) * (point - pivot);
    }
}
