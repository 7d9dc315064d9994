// Stand-in for Unity's engine (UnityEngine): the navigation agent; moves nothing, keeps its settings.
namespace UnityEngine {

	/// <summary>
	/// No navigation mesh is modelled; the settings are only kept (Unity's defaults).
	/// </summary>
	public class NavMeshAgent : Behaviour {

		private float maxSpeed = 3.5f;
		private bool movesTransform = true;

		public float speed {
			get { return maxSpeed; }
			set { maxSpeed = value; }
		}

		/// <summary>
		/// Whether the agent would move its transform.
		/// </summary>
		public bool updatePosition {
			get { return movesTransform; }
			set { movesTransform = value; }
		}
	}
}
