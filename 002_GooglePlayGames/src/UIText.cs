using UnityEngine;

/// <summary>
/// A label in the bitmap font, drawn by the UITextRenderer beside it. The last text, color and
/// alpha set are kept.
/// </summary>
[RequireComponent(typeof(UITextRenderer))]
public class UIText : UIElement, UIAlpha {

	UITextRenderer textRendererCache;

	UITextRenderer textRenderer {
		get {
			if (textRendererCache == null) {
				textRendererCache = GetComponent<UITextRenderer>();
			}
			return textRendererCache;
		}
	}

	public string text {
		get { return textRenderer.text; }
		set { textRenderer.text = value; }
	}

	public Color color {
		get { return textRenderer.color; }
		set { textRenderer.color = value; }
	}

	/// <summary>
	/// The alpha of color; setting it keeps the tint.
	/// </summary>
	public float alpha {
		get {
			return textRenderer.color.a;
		}
		set {
			Color tint = textRenderer.color;
			tint.a = value;
			textRenderer.color = tint;
		}
	}
}
