using UnityEngine;

/// <summary>
/// Anything that takes touches from a layer. The layer asks the listeners in ascending order, and
/// the first one whose Contains and SetEvent both return true owns the finger until it lifts.
/// </summary>
public interface UIEventListener {

	/// <summary>
	/// Lower values are asked first (nearer the UI camera).
	/// </summary>
	int order { get; }

	bool Contains (Ray ray);

	/// <summary>
	/// True when the touch was taken; the finger then stays with this listener.
	/// </summary>
	bool SetEvent (UITouch touch);
}
