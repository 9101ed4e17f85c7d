// Stands in for Tabtale's TTPlugins SDK (Tabtale.TTPlugins): imported by the game but never used, so one empty class.
namespace Tabtale.TTPlugins
{
	public class TTPCore
	{
	}
}
