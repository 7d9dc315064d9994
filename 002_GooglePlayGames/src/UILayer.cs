using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A container that routes touches to the listeners below it (buttons, nested layers, joysticks).
/// Each finger belongs to the listener that took its first event until the finger lifts. A layer
/// that is not clear swallows touches over its bound that no listener takes.
/// </summary>
public class UILayer : UIContainer, UIEventListener {

	/// <summary>
	/// Touch area in UI units, centred on position.
	/// </summary>
	public Vector2 size;

	/// <summary>
	/// A clear layer lets touches that nothing in it took fall through to what lies beneath.
	/// </summary>
	public bool clear = false;

	protected const int maxTouchs = 10;

	/// <summary>
	/// The listener that owns each finger, by finger id.
	/// </summary>
	protected UIEventListener[] touches = new UIEventListener[maxTouchs];

	/// <summary>
	/// Kept sorted by order; listeners with the same order keep the order they were added in.
	/// </summary>
	protected List<UIEventListener> listeners = new List<UIEventListener>();

	protected Rect bound {
		get {
			Vector3 pos = position;
			return new Rect(pos.x - size.x / 2.0f, pos.y - size.y / 2.0f, size.x, size.y);
		}
	}

	/// <summary>
	/// Collects the nearest listeners below: a listener's own children are its business.
	/// </summary>
	void Start () {
		AddListeners(uiTransform);
	}

	void AddListeners (Transform parent) {
		foreach (Transform each in parent) {
			bool found = false;
			foreach (MonoBehaviour component in each.GetComponents<MonoBehaviour>()) {
				UIEventListener listener = component as UIEventListener;
				if (listener != null) {
					AddListener(listener);
					found = true;
				}
			}
			if (!found) {
				AddListeners(each);
			}
		}
	}

	void AddListener (UIEventListener listener) {
		if (listeners.Contains(listener)) {
			return;
		}
		int index = listeners.Count;
		while (index > 0 && listeners[index - 1].order > listener.order) {
			index--;
		}
		listeners.Insert(index, listener);
	}

	/// <summary>
	/// For objects made at runtime: call after parenting, to join the nearest layer above (the
	/// UIManager at the top).
	/// </summary>
	public void Register () {
		for (Transform parent = uiTransform.parent; parent != null; parent = parent.parent) {
			UILayer layer = parent.GetComponent<UILayer>();
			if (layer != null) {
				layer.AddListener(this);
				return;
			}
		}
	}

	#region UIEventListener implementation

	public int order {
		get {
			return depth;
		}
	}

	public virtual bool Contains (Ray ray) {
		return show && bound.Contains(ray.origin);
	}

	public virtual bool SetEvent (UITouch touch) {
		int id = touch.id;
		bool ended = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;

		if (id < maxTouchs) {
			if (touches[id] != null) {
				touches[id].SetEvent(touch);
				if (ended) {
					touches[id] = null;
				}
				return true;
			}

			foreach (var listener in listeners) {
				// Objects destroyed at runtime (map buttons, shop elements) are skipped.
				if ((listener as Object) != null && listener.Contains(touch.ray) && listener.SetEvent(touch)) {
					if (!ended) {
						touches[id] = listener;
					}
					return true;
				}
			}
		}

		return !clear;
	}

	#endregion
}
