// Stand-in for Unity's engine (UnityEngine): the asset bundle cache.
namespace UnityEngine {

	/// <summary>
	/// The cache is always ready (registered bundles come from it at once).
	/// </summary>
	public static class Caching {

		public static bool ready {
			get { return true; }
		}
	}
}
