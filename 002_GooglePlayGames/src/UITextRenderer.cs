using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the mesh of a line of text from a UIFont atlas: one quad per character, cut from the
/// font's grid of cells, the line centred on the object, tinted through the vertex colours. Rebuilt
/// whenever the font, text or color changes.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class UITextRenderer : MonoBehaviour {

	/// <summary>
	/// Width and height of one character cell in UI units; a character advances by this times its
	/// kerning.
	/// </summary>
	public float characterSize = 16.0f;

	UIFont fontValue;
	string textValue = "";
	Color colorValue = Color.white;

	public UIFont font {
		get { return fontValue; }
		set {
			fontValue = value;
			Rebuild();
		}
	}

	public string text {
		get { return textValue; }
		set {
			textValue = value;
			Rebuild();
		}
	}

	public Color color {
		get { return colorValue; }
		set {
			colorValue = value;
			Rebuild();
		}
	}

	/// <summary>
	/// Without a font only the text is kept. Characters the font lacks leave a gap of one default
	/// advance.
	/// </summary>
	void Rebuild () {
		if (fontValue == null || textValue == null) {
			return;
		}

		Dictionary<int, UIFont.Kerning> symbols = fontValue.symbols;
		float cellWidth = 1.0f / fontValue.xCount;
		float cellHeight = 1.0f / fontValue.yCount;
		float half = characterSize / 2.0f;

		List<Vector3> vertices = new List<Vector3>();
		List<Vector2> uv = new List<Vector2>();
		List<Color> colors = new List<Color>();
		List<int> triangles = new List<int>();
		float x = 0;

		foreach (char c in textValue) {
			UIFont.Kerning symbol;
			if (!symbols.TryGetValue(c, out symbol)) {
				x += characterSize * fontValue.kerning;
				continue;
			}

			// Cell 0 is the top-left one; rows go down the atlas.
			float u = (symbol.index % fontValue.xCount) * cellWidth;
			float v = 1.0f - (symbol.index / fontValue.xCount + 1) * cellHeight;

			int start = vertices.Count;
			vertices.Add(new Vector3(x, -half, 0));
			vertices.Add(new Vector3(x, half, 0));
			vertices.Add(new Vector3(x + characterSize, half, 0));
			vertices.Add(new Vector3(x + characterSize, -half, 0));
			uv.Add(new Vector2(u, v));
			uv.Add(new Vector2(u, v + cellHeight));
			uv.Add(new Vector2(u + cellWidth, v + cellHeight));
			uv.Add(new Vector2(u + cellWidth, v));
			for (int i = 0; i < 4; i++) {
				colors.Add(colorValue);
			}
			// Clockwise as seen from the UI camera.
			triangles.Add(start);
			triangles.Add(start + 1);
			triangles.Add(start + 2);
			triangles.Add(start);
			triangles.Add(start + 2);
			triangles.Add(start + 3);

			x += characterSize * symbol.kerning;
		}

		for (int i = 0; i < vertices.Count; i++) {
			vertices[i] -= new Vector3(x / 2.0f, 0, 0);
		}

		Mesh mesh = new Mesh();
		mesh.vertices = vertices.ToArray();
		mesh.uv = uv.ToArray();
		mesh.triangles = triangles.ToArray();
		mesh.colors = colors.ToArray();
		mesh.RecalculateBounds();
		GetComponent<MeshFilter>().mesh = mesh;
	}
}
