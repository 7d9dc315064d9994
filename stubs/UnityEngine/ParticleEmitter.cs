// Stand-in for Unity's engine (UnityEngine): the legacy particle emitter; shows nothing.
namespace UnityEngine {

	/// <summary>
	/// Particles are only drawn, never read back by the game, so emitting does nothing.
	/// </summary>
	public class ParticleEmitter : Component {

		/// <summary>
		/// One particle at pos moving at velocity, living energy seconds.
		/// </summary>
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color, float rotation, float angularVelocity) {
		}
	}
}
