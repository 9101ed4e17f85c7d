
/// <summary>
/// A camera placement entry; the hero only declares a list of them.
/// </summary>
public class CALVILIO_CamPositions
{
}
