// Stand-in for the Prime31 plug-ins' shared base class (Prime31.MonoBehaviourGUI); it also makes the namespace Prime31 exist.
using UnityEngine;

namespace Prime31 {

	/// <summary>
	/// Base of Prime31's demo GUI components. The game only derives the empty StoreKitGUIManager from
	/// it, so it adds nothing to MonoBehaviour.
	/// </summary>
	public class MonoBehaviourGUI : MonoBehaviour {
	}
}
