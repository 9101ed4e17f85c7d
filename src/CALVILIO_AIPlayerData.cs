
/// <summary>
/// A robber's row from the data file, in the same layout as a hero's row: name, speeds,
/// acceleration, energy drain per second and the energy gain range.
/// </summary>
public class CALVILIO_AIPlayerData : CALVILIO_HeroData
{
	public CALVILIO_AIPlayerData(int idx, string name, float BaseSpd, float MinSpd, float MaxSpd, float
		spdAccelFactor, float spdDeAccelFactor, float EnergyIncMinVal, float EnergyIncMaxVal, float prevSpdProp)
		: base(idx, name, BaseSpd, MinSpd, MaxSpd, spdAccelFactor, spdDeAccelFactor, EnergyIncMinVal, EnergyIncMaxVal, prevSpdProp)
	{
	}
}
