using UnityEngine;

/// <summary>
/// A bar that fills along x by scaling itself: its mesh should start at its pivot and span the full
/// bar at scale 1. Values outside 0..1 are kept but drawn clamped.
/// </summary>
public class UILinearProgressBar : UIProgressBar {

	public override float progress {
		get {
			return base.progress;
		}
		set {
			base.progress = value;
			Vector3 scale = uiTransform.localScale;
			scale.x = Mathf.Clamp01(value);
			uiTransform.localScale = scale;
		}
	}
}
