
/// <summary>
/// Lagrange polynomial through a set of reference points, used to map the speed ratio to the run
/// animation speed.
/// </summary>
public class CALVILIO_LagrangeInterPolation
{
    float[] fRefX;
    float[] fRefY;

    /// <summary>
    /// xy holds flat (x, y) pairs.
    /// </summary>
    public void addReferenceValues(float[] xy)
    {
        int nCount = xy.Length / 2;
        fRefX = new float[nCount];
        fRefY = new float[nCount];
        for (int i = 0; i < nCount; i++)
        {
            fRefX[i] = xy[i * 2];
            fRefY[i] = xy[i * 2 + 1];
        }
    }

    public float getResultValue(float x)
    {
        float fResult = 0;
        for (int i = 0; i < fRefX.Length; i++)
        {
            float fTerm = fRefY[i];
            for (int j = 0; j < fRefX.Length; j++)
            {
                if (j != i)
                {
                    fTerm *= (x - fRefX[j]) / (fRefX[i] - fRefX[j]);
                }
            }
            fResult += fTerm;
        }
        return fResult;
    }
}
