// Stand-in for Unity's engine (UnityEngine): a box-shaped collider.
using System;

namespace UnityEngine {

	/// <summary>
	/// A box of size around center in the object's local space (so it turns and scales with the object).
	/// </summary>
	public sealed class BoxCollider : Collider {

		private Vector3 localCenter = Vector3.zero;
		private Vector3 localSize = Vector3.one;

		public Vector3 center {
			get { return localCenter; }
			set { localCenter = value; }
		}

		public Vector3 size {
			get { return localSize; }
			set { localSize = value; }
		}

		/// <summary>
		/// The nearest point of the box (local clamp) in world space.
		/// </summary>
		internal override bool IntersectsSphere(Vector3 center, float radius) {
			Vector3 local = transform.InverseTransformPoint(center);
			Vector3 min = localCenter - localSize * 0.5f;
			Vector3 max = localCenter + localSize * 0.5f;
			Vector3 nearest = new Vector3(Mathf.Clamp(local.x, min.x, max.x), Mathf.Clamp(local.y, min.y, max.y), Mathf.Clamp(local.z, min.z, max.z));
			return (transform.TransformPoint(nearest) - center).sqrMagnitude <= radius * radius;
		}

		/// <summary>
		/// Slab test in local space; the ray parameter stays a world distance because the mapping is
		/// affine.
		/// </summary>
		internal override bool Raycast(Vector3 origin, Vector3 direction, out float distance) {
			distance = 0f;
			Vector3 o = transform.InverseTransformPoint(origin);
			Vector3 d = transform.InverseTransformPoint(origin + direction) - o;
			Vector3 min = localCenter - localSize * 0.5f;
			Vector3 max = localCenter + localSize * 0.5f;
			float enter = float.NegativeInfinity;
			float exit = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z };
			float[] ds = { d.x, d.y, d.z };
			float[] mins = { min.x, min.y, min.z };
			float[] maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(ds[i]) < 1e-12f) {
					if (os[i] < mins[i] || os[i] > maxs[i])
						return false;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i];
				float t2 = (maxs[i] - os[i]) / ds[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			if (enter < 0f || enter > exit)
				return false;
			distance = enter;
			return true;
		}

		/// <summary>
		/// The 8 corners in world space (bit 0: x, bit 1: y, bit 2: z at the max side).
		/// </summary>
		internal Vector3[] Corners() {
			Vector3[] corners = new Vector3[8];
			Vector3 half = localSize * 0.5f;
			for (int i = 0; i < 8; i++) {
				Vector3 local = new Vector3((i & 1) != 0 ? half.x : -half.x, (i & 2) != 0 ? half.y : -half.y, (i & 4) != 0 ? half.z : -half.z);
				corners[i] = transform.TransformPoint(localCenter + local);
			}
			return corners;
		}

		/// <summary>
		/// Separating-axis test of two boxes: their edge directions and the cross products of those.
		/// </summary>
		internal static bool Overlap(BoxCollider a, BoxCollider b) {
			Vector3[] ca = a.Corners();
			Vector3[] cb = b.Corners();
			Vector3[] edgesA = { ca[1] - ca[0], ca[2] - ca[0], ca[4] - ca[0] };
			Vector3[] edgesB = { cb[1] - cb[0], cb[2] - cb[0], cb[4] - cb[0] };
			Vector3[] axes = new Vector3[15];
			int n = 0;
			foreach (Vector3 e in edgesA)
				axes[n++] = e;
			foreach (Vector3 e in edgesB)
				axes[n++] = e;
			foreach (Vector3 ea in edgesA) {
				foreach (Vector3 eb in edgesB)
					axes[n++] = Vector3.Cross(ea, eb);
			}
			foreach (Vector3 axis in axes) {
				if (axis.sqrMagnitude < 1e-10f)
					continue;
				float minA, maxA, minB, maxB;
				Project(ca, axis, out minA, out maxA);
				Project(cb, axis, out minB, out maxB);
				if (maxA < minB || maxB < minA)
					return false;
			}
			return true;
		}

		private static void Project(Vector3[] corners, Vector3 axis, out float min, out float max) {
			min = float.PositiveInfinity;
			max = float.NegativeInfinity;
			foreach (Vector3 corner in corners) {
				float p = Vector3.Dot(corner, axis);
				min = Math.Min(min, p);
				max = Math.Max(max, p);
			}
		}
	}
}
