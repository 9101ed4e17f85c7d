
/// <summary>
/// A robber's row from the data file, in the same layout as CALVILIO_HeroData: name, speeds,
/// acceleration, energy drain per second and the energy gain range.
/// </summary>
public class CALVILIO_AIPlayerData
{
	public string Name;

	public int nIndex;

	public float BaseSpeed;
	public float MinSpeed;
	public float MaxSpeed;
	public float SpdAccelerationFactor;
	public float EnergyDeAccelerationFactorPerSecond;
	public float EnergyIncreasingMinValue;
	public float EnergyIncreasingMaxVal;
	public float prevSpdProPortion;

	public CALVILIO_AIPlayerData(int idx, string name, float BaseSpd, float MinSpd, float MaxSpd, float
		spdAccelFactor, float spdDeAccelFactor, float EnergyIncMinVal, float EnergyIncMaxVal, float prevSpdProp)
	{
		nIndex = idx;
		Name = name;
		BaseSpeed = BaseSpd;
		MinSpeed = MinSpd;
		MaxSpeed = MaxSpd;
		SpdAccelerationFactor = spdAccelFactor;
		EnergyDeAccelerationFactorPerSecond = spdDeAccelFactor;
		EnergyIncreasingMinValue = EnergyIncMinVal;
		EnergyIncreasingMaxVal = EnergyIncMaxVal;
		prevSpdProPortion = prevSpdProp;
	}
}
