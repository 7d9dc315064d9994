// Stand-in for Unity's engine (UnityEngine): a material, keeping the values set on it.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Colour, main texture and per-property texture offsets and scales. Nothing is drawn.
	/// mainTextureOffset and mainTextureScale are the "_MainTex" entries.
	/// </summary>
	public class Material : Object {

		private const string MAIN_TEXTURE = "_MainTex";

		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		private Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		/// <summary>
		/// The renderer that made this copy by reading Renderer.material (a copy is made only once).
		/// </summary>
		internal Renderer owner;

		/// <summary>
		/// White, no texture. (Unity makes materials from shaders, which the stand-in has none of.)
		/// </summary>
		public Material() {
			color = Color.white;
		}

		/// <summary>
		/// A copy with the same name and values.
		/// </summary>
		public Material(Material source) {
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public Color color { get; set; }
		public Texture mainTexture { get; set; }

		public Vector2 mainTextureOffset {
			get { return GetTextureOffset(MAIN_TEXTURE); }
			set { SetTextureOffset(MAIN_TEXTURE, value); }
		}

		public Vector2 mainTextureScale {
			get { return GetTextureScale(MAIN_TEXTURE); }
			set { SetTextureScale(MAIN_TEXTURE, value); }
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) {
			offsets[propertyName] = offset;
		}

		public void SetTextureScale(string propertyName, Vector2 scale) {
			scales[propertyName] = scale;
		}

		/// <summary>
		/// Zero until set.
		/// </summary>
		private Vector2 GetTextureOffset(string propertyName) {
			Vector2 offset;
			return offsets.TryGetValue(propertyName, out offset) ? offset : Vector2.zero;
		}

		/// <summary>
		/// One until set.
		/// </summary>
		private Vector2 GetTextureScale(string propertyName) {
			Vector2 scale;
			return scales.TryGetValue(propertyName, out scale) ? scale : new Vector2(1f, 1f);
		}
	}
}
