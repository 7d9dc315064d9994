// Stand-in for Unity's engine (UnityEngine): a component that can be switched on and off.
namespace UnityEngine {

	/// <summary>
	/// A component with enabled: turning it off sends OnDisable and stops its Update/FixedUpdate/
	/// LateUpdate; turning it on sends OnEnable (when its object is active).
	/// </summary>
	public class Behaviour : Component {

		internal bool enabledFlag = true;

		public bool enabled {
			get { return enabledFlag; }
			set {
				if (enabledFlag == value)
					return;
				enabledFlag = value;
				Engine.Refresh(this);
			}
		}
	}
}
