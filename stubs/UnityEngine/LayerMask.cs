// Stand-in for Unity's engine (UnityEngine): the layer bit mask struct.
namespace UnityEngine {

	/// <summary>
	/// A set of layers as bits (bit n = layer n). Converts to and from int implicitly.
	/// </summary>
	public struct LayerMask {

		private int mask;

		public static implicit operator int(LayerMask layerMask) {
			return layerMask.mask;
		}

		/// <summary>
		/// How scene set-up fills a LayerMask field.
		/// </summary>
		public static implicit operator LayerMask(int intVal) {
			LayerMask layerMask;
			layerMask.mask = intVal;
			return layerMask;
		}
	}
}
