using UnityEngine;

/// <summary>
/// Smooths the raw accelerometer reading with a low-pass filter (one-second kernel at 60 samples
/// a second), so the tilt steering does not jitter.
/// </summary>
public class CALVILIO_AcceleroMeter
{
    float fUpdateInterval = 1.0f / 60.0f;
    float fLowPassKernelWidth = 1.0f;
    Vector3 lowPassValue;
    bool bFirstSample = true;

    public Vector3 LowPassFilter(Vector3 rawAcceleration)
    {
        if (bFirstSample)
        {
            lowPassValue = rawAcceleration;
            bFirstSample = false;
        }
        lowPassValue = Vector3.Lerp(lowPassValue, rawAcceleration, fUpdateInterval / fLowPassKernelWidth);
        return lowPassValue;
    }
}
