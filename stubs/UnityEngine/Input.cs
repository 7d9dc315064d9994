// Stand-in for Unity's engine (UnityEngine): touch, mouse, keyboard and accelerometer input.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// No device: reads what the driver put in the Engine input fields. Held keys and the mouse button
	/// are sampled at the start of each frame; Down/Up compare with the frame before.
	/// </summary>
	public static class Input {

		internal static HashSet<KeyCode> keysNow = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
		internal static bool mouseNow;
		internal static bool mouseBefore;

		/// <summary>
		/// Called by Engine.Step before anything runs in the frame.
		/// </summary>
		internal static void Sample() {
			keysBefore = keysNow;
			keysNow = new HashSet<KeyCode>(Engine.keys);
			mouseBefore = mouseNow;
			mouseNow = Engine.mouseButton;
		}

		internal static void Reset() {
			keysNow = new HashSet<KeyCode>();
			keysBefore = new HashSet<KeyCode>();
			mouseNow = false;
			mouseBefore = false;
		}

		public static Touch[] touches {
			get { return Engine.touches.ToArray(); }
		}

		public static int touchCount {
			get { return Engine.touches.Count; }
		}

		public static Touch GetTouch(int index) {
			return Engine.touches[index];
		}

		public static Vector3 mousePosition {
			get { return Engine.mousePosition; }
		}

		/// <summary>
		/// Only button 0 exists.
		/// </summary>
		public static bool GetMouseButton(int button) {
			return button == 0 && mouseNow;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseNow && !mouseBefore;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && !mouseNow && mouseBefore;
		}

		public static bool GetKey(KeyCode key) {
			return keysNow.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return keysNow.Contains(key) && !keysBefore.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return !keysNow.Contains(key) && keysBefore.Contains(key);
		}

		/// <summary>
		/// Engine.axes[axisName], 0 when not set.
		/// </summary>
		public static float GetAxis(string axisName) {
			float value;
			return Engine.axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static Vector3 acceleration {
			get { return Engine.acceleration; }
		}
	}
}
