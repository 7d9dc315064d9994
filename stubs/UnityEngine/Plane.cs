// Stand-in for Unity's engine (UnityEngine): the infinite plane struct.
namespace UnityEngine {

	/// <summary>
	/// An infinite plane: the points p with Dot(normal, p) + distance = 0.
	/// </summary>
	public struct Plane {

		private Vector3 normal;
		private float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint) {
			normal = inNormal.normalized;
			distance = -Vector3.Dot(normal, inPoint);
		}

		/// <summary>
		/// enter is the distance along the ray to the plane. False when the ray is parallel (enter 0) or
		/// the plane is behind the origin (enter negative).
		/// </summary>
		public bool Raycast(Ray ray, out float enter) {
			float along = Vector3.Dot(ray.direction, normal);
			float toPlane = -Vector3.Dot(ray.origin, normal) - distance;
			if (along == 0f) {
				enter = 0f;
				return false;
			}
			enter = toPlane / along;
			return enter > 0f;
		}
	}
}
