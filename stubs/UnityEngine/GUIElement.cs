// Stand-in for Unity's engine (UnityEngine): the base of screen-space GUI elements.
namespace UnityEngine {

	public class GUIElement : Behaviour {
	}
}
