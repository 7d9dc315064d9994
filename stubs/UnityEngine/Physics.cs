// Stand-in for Unity's engine (UnityEngine): scene queries and trigger messages over the colliders present.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Answers from the enabled colliders on active objects (spheres and boxes; triggers included, as in
	/// Unity 4). No bodies move: the only simulation is the trigger check of each frame.
	/// </summary>
	public static class Physics {

		/// <summary>
		/// Every layer but "Ignore Raycast" (2), Unity's default mask.
		/// </summary>
		private const int DefaultRaycastLayers = ~(1 << 2);

		private static HashSet<ColliderPair> touching = new HashSet<ColliderPair>();

		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return OverlapSphere(position, radius, DefaultRaycastLayers);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) {
			List<Collider> found = new List<Collider>();
			foreach (Collider collider in Present()) {
				if (InMask(collider, layerMask) && collider.IntersectsSphere(position, radius))
					found.Add(collider);
			}
			return found.ToArray();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) {
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers);
		}

		/// <summary>
		/// The nearest collider within distance along direction; a collider the ray starts in is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 unit = direction.normalized;
			bool hit = false;
			float nearest = distance;
			foreach (Collider collider in Present()) {
				float d;
				if (InMask(collider, layerMask) && collider.Raycast(origin, unit, out d) && d <= nearest) {
					nearest = d;
					hit = true;
					hitInfo.point = origin + unit * d;
					hitInfo.collider = collider;
				}
			}
			return hit;
		}

		private static bool InMask(Collider collider, int layerMask) {
			return (layerMask & (1 << collider.gameObject.layer)) != 0;
		}

		private static List<Collider> Present() {
			List<Collider> present = new List<Collider>();
			foreach (GameObject go in Engine.world.ToArray()) {
				foreach (Component component in go.components) {
					Collider collider = component as Collider;
					if (collider != null && collider.present)
						present.Add(collider);
				}
			}
			return present;
		}

		private static bool Overlap(Collider a, Collider b) {
			SphereCollider sphere = a as SphereCollider;
			if (sphere != null)
				return b.IntersectsSphere(sphere.worldCenter, sphere.worldRadius);
			sphere = b as SphereCollider;
			if (sphere != null)
				return a.IntersectsSphere(sphere.worldCenter, sphere.worldRadius);
			BoxCollider boxA = a as BoxCollider;
			BoxCollider boxB = b as BoxCollider;
			return boxA != null && boxB != null && BoxCollider.Overlap(boxA, boxB);
		}

		/// <summary>
		/// Once a frame (Engine.Step): for every pair of present colliders, at least one a trigger, on
		/// different object trees, OnTriggerEnter the first frame they overlap, OnTriggerStay the
		/// following ones, OnTriggerExit when they part while both are still present. Sent to every
		/// script on both objects, disabled ones too, as in Unity.
		/// </summary>
		internal static void CheckTriggers() {
			List<Collider> present = Present();
			HashSet<ColliderPair> now = new HashSet<ColliderPair>();
			for (int i = 0; i < present.Count; i++) {
				for (int j = i + 1; j < present.Count; j++) {
					Collider a = present[i];
					Collider b = present[j];
					if ((a.isTrigger || b.isTrigger) && a.transform.root != b.transform.root && Overlap(a, b))
						now.Add(new ColliderPair(a, b));
				}
			}
			HashSet<ColliderPair> before = touching;
			touching = now;
			foreach (ColliderPair pair in now)
				Send(pair, before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (ColliderPair pair in before) {
				if (!now.Contains(pair) && pair.a.present && pair.b.present)
					Send(pair, "OnTriggerExit");
			}
		}

		private static void Send(ColliderPair pair, string message) {
			SendToObject(pair.a, pair.b, message);
			SendToObject(pair.b, pair.a, message);
		}

		private static void SendToObject(Collider receiver, Collider other, string message) {
			foreach (Component component in receiver.gameObject.components.ToArray()) {
				if (component is MonoBehaviour && !component.destroyed)
					Engine.Send(component, message, other);
			}
		}

		internal static void Reset() {
			touching = new HashSet<ColliderPair>();
		}

		/// <summary>
		/// Two colliders, the one created first as a.
		/// </summary>
		private struct ColliderPair {
			public readonly Collider a;
			public readonly Collider b;

			public ColliderPair(Collider x, Collider y) {
				bool xFirst = x.instanceId < y.instanceId;
				a = xFirst ? x : y;
				b = xFirst ? y : x;
			}

			public override bool Equals(object other) {
				if (!(other is ColliderPair))
					return false;
				ColliderPair pair = (ColliderPair)other;
				return ReferenceEquals(a, pair.a) && ReferenceEquals(b, pair.b);
			}

			public override int GetHashCode() {
				return a.instanceId * 31 + b.instanceId;
			}
		}
	}
}
