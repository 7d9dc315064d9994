// Stand-in for Unity's engine (UnityEngine): what a Physics.Raycast hit.
namespace UnityEngine {

	/// <summary>
	/// Where and what a ray hit. Filled by Physics.Raycast (settable for that; read-only in Unity).
	/// </summary>
	public struct RaycastHit {

		public Vector3 point { get; set; }
		public Collider collider { get; set; }
	}
}
