// Stand-in for Unity's engine (UnityEngine): a sphere-shaped collider.
using System;

namespace UnityEngine {

	/// <summary>
	/// A sphere of radius around center (both in the object's local space; the radius grows with the
	/// largest axis of the object's scale).
	/// </summary>
	public sealed class SphereCollider : Collider {

		private Vector3 localCenter = Vector3.zero;
		private float localRadius = 0.5f;

		public Vector3 center {
			get { return localCenter; }
			set { localCenter = value; }
		}

		public float radius {
			get { return localRadius; }
			set { localRadius = value; }
		}

		internal Vector3 worldCenter {
			get { return transform.TransformPoint(localCenter); }
		}

		internal float worldRadius {
			get {
				Vector3 origin = transform.TransformPoint(Vector3.zero);
				float x = (transform.TransformPoint(Vector3.right) - origin).magnitude;
				float y = (transform.TransformPoint(Vector3.up) - origin).magnitude;
				float z = (transform.TransformPoint(Vector3.forward) - origin).magnitude;
				return localRadius * Math.Max(x, Math.Max(y, z));
			}
		}

		internal override bool IntersectsSphere(Vector3 center, float radius) {
			float reach = radius + worldRadius;
			return (center - worldCenter).sqrMagnitude <= reach * reach;
		}

		internal override bool Raycast(Vector3 origin, Vector3 direction, out float distance) {
			distance = 0f;
			float r = worldRadius;
			Vector3 m = origin - worldCenter;
			float c = Vector3.Dot(m, m) - r * r;
			if (c <= 0f)
				return false;
			float b = Vector3.Dot(m, direction);
			float discriminant = b * b - c;
			if (b > 0f || discriminant < 0f)
				return false;
			distance = -b - (float)Math.Sqrt(discriminant);
			return true;
		}
	}
}
