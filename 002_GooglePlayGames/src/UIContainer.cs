using UnityEngine;

/// <summary>
/// A UI element that groups the elements below it: showing or hiding it does the same to them.
/// </summary>
public class UIContainer : UIElement {

	public override bool show {
		get {
			return base.show;
		}
		set {
			base.show = value;
			ShowChildren(uiTransform, value);
		}
	}

	/// <summary>
	/// Each child element handles its own children; plain objects in between are passed through and
	/// their renderers follow too.
	/// </summary>
	static void ShowChildren (Transform parent, bool value) {
		foreach (Transform each in parent) {
			UIElement element = each.GetComponent<UIElement>();
			if (element != null) {
				element.show = value;
			} else {
				if (each.renderer != null) {
					each.renderer.enabled = value;
				}
				ShowChildren(each, value);
			}
		}
	}
}
