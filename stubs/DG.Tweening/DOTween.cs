// Stands in for DOTween (DG.Tweening): imported by the game but never used, so only its main class, empty.
namespace DG.Tweening
{
	public class DOTween
	{
	}
}
