/*
 * Shows the width and height of the renderer's main texture, read once in Start, as a GUI label.
 */
using UnityEngine;

public class TextureSize : MonoBehaviour {

	int width;
	int height;
	
	void Start () {
		Texture texture = renderer.material.mainTexture;
		width = texture.width;
		height = texture.height;
	}
	
	void OnGUI () {
		GUILayout.Label(string.Format("{0}x{1}", width, height));
	}
}
