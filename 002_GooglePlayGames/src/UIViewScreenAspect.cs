/*
 * On start, resizes the required UIView on the same object to the current screen width and height
 * in pixels.
 */
using UnityEngine;

[RequireComponent(typeof(UIView))]
public class UIViewScreenAspect : MonoBehaviour {
	
	void Start () {
        UIView uiView = this.GetComponent<UIView>();
        uiView.Resize(new Vector2(Screen.width, Screen.height));
	}
	
}
