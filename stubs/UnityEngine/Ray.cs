// Stand-in for Unity's engine (UnityEngine): the ray struct.
namespace UnityEngine {

	/// <summary>
	/// A half-line from origin along direction, which is kept normalised.
	/// </summary>
	public struct Ray {

		private Vector3 from;
		private Vector3 dir;

		public Ray(Vector3 origin, Vector3 direction) {
			from = origin;
			dir = direction.normalized;
		}

		public Vector3 origin { get { return from; } }
		public Vector3 direction { get { return dir; } }
	}
}
