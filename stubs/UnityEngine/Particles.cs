// Plain stand-in for Unity's ParticleSystem, so the game's scripts build and run on .NET. No particles are made.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}
}
