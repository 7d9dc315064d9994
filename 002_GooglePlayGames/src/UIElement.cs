using UnityEngine;

/// <summary>
/// Base of every UI piece. Hiding only switches the renderer off: the GameObject stays active, so
/// hidden views keep updating and FindObjectOfType still finds them.
/// </summary>
public class UIElement : MonoBehaviour {

	bool visible = true;
	Transform uiTransformCache;

	public Transform uiTransform {
		get {
			if (uiTransformCache == null) {
				uiTransformCache = transform;
			}
			return uiTransformCache;
		}
	}

	/// <summary>
	/// World position; UI hit tests compare it with the touch ray's origin.
	/// </summary>
	public Vector3 position {
		get { return uiTransform.position; }
	}

	public Vector3 localPosition {
		get { return uiTransform.localPosition; }
		set { uiTransform.localPosition = value; }
	}

	/// <summary>
	/// The world z rounded. The UI camera looks along +z, so a lower depth is nearer the camera and
	/// is asked for touches first.
	/// </summary>
	public int depth {
		get { return Mathf.RoundToInt(uiTransform.position.z); }
	}

	public virtual bool show {
		get { return visible; }
		set {
			visible = value;
			if (renderer != null) {
				renderer.enabled = value;
			}
		}
	}
}
