// Stand-in for Unity's engine (UnityEngine): the base of colliders, the shapes Physics queries see.
namespace UnityEngine {

	/// <summary>
	/// A shape on an object that Physics.OverlapSphere and Physics.Raycast find while it is enabled and
	/// its object active. A trigger (isTrigger) overlapping another collider of another object tree sends
	/// OnTriggerEnter/Stay/Exit(Collider) to the scripts of both objects. Not a Behaviour: enabled is
	/// its own.
	/// </summary>
	public class Collider : Component {

		private bool isEnabled = true;
		private bool trigger;

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		public bool isTrigger {
			get { return trigger; }
			set { trigger = value; }
		}

		/// <summary>
		/// Present to queries: enabled, on an active object in the world.
		/// </summary>
		internal bool present {
			get { return isEnabled && !destroyed && !dying && gameObject.inWorld && gameObject.activeInHierarchy; }
		}

		internal virtual bool IntersectsSphere(Vector3 center, float radius) {
			return false;
		}

		/// <summary>
		/// Distance along the normalized direction to the surface; a ray starting inside misses, as in
		/// Unity.
		/// </summary>
		internal virtual bool Raycast(Vector3 origin, Vector3 direction, out float distance) {
			distance = 0f;
			return false;
		}
	}
}
