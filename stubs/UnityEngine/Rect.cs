// Stand-in for Unity's engine (UnityEngine): the 2D rectangle struct.
namespace UnityEngine {

	/// <summary>
	/// An axis-aligned rectangle from (x, y) with a width and height.
	/// </summary>
	public struct Rect {

		private float left;
		private float top;
		private float w;
		private float h;

		public Rect(float x, float y, float width, float height) {
			left = x;
			top = y;
			w = width;
			h = height;
		}

		public float x { get { return left; } }
		public float y { get { return top; } }
		public float width { get { return w; } }
		public float height { get { return h; } }

		/// <summary>
		/// Tests point.x and point.y (z is ignored); the minimum edges are inside, the maximum ones are
		/// not.
		/// </summary>
		public bool Contains(Vector3 point) {
			return point.x >= left && point.x < left + w && point.y >= top && point.y < top + h;
		}
	}
}
