// Stand-in for Unity's engine (UnityEngine): the base of renderers; draws nothing, keeps its values.
namespace UnityEngine {

	/// <summary>
	/// Draws nothing. Not a Behaviour: enabled is its own. Reading material gives this renderer its own
	/// copy of the assigned material the first time, as Unity does, so changing it does not touch other
	/// renderers that share the original.
	/// </summary>
	public class Renderer : Component {

		private bool isEnabled = true;
		private Material assigned;

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		public Material material {
			get {
				if (assigned != null && !ReferenceEquals(assigned.owner, this)) {
					Material copy = new Material(assigned);
					copy.name = assigned.name + " (Instance)";
					copy.owner = this;
					assigned = copy;
				}
				return assigned;
			}
			set { assigned = value; }
		}

		/// <summary>
		/// No cameras are modelled: a renderer counts as seen while it is enabled and its object is
		/// active.
		/// </summary>
		public bool isVisible {
			get { return isEnabled && gameObject.active; }
		}
	}
}
