// Stand-in for Unity's engine (UnityEngine): the component holding an object's mesh.
namespace UnityEngine {

	/// <summary>
	/// Holds the mesh. As in Unity, reading mesh gives this filter its own copy of a mesh assigned
	/// through sharedMesh (once), or a new empty mesh when there is none; a mesh assigned through mesh
	/// is taken as this filter's own.
	/// </summary>
	public sealed class MeshFilter : Component {

		private Mesh assigned;

		public Mesh sharedMesh {
			get { return assigned; }
			set { assigned = value; }
		}

		public Mesh mesh {
			get {
				if (assigned == null) {
					assigned = new Mesh();
					assigned.owner = this;
				} else if (!ReferenceEquals(assigned.owner, this)) {
					Mesh copy = new Mesh(assigned);
					copy.name = assigned.name + " Instance";
					copy.owner = this;
					assigned = copy;
				}
				return assigned;
			}
			set {
				assigned = value;
				if (value != null)
					value.owner = this;
			}
		}
	}
}
