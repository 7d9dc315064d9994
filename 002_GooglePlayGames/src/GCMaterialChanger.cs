/*
 * Sets a material's texture at Awake: Android gets one texture, and every other platform gets the
 * iphone one.
 */
using UnityEngine;

public class GCMaterialChanger : MonoBehaviour
{
	public Material material;
	public Texture2D androidTexture;
	public Texture2D iphoneTexture;
	
	void Awake()
	{
		material.mainTexture = Application.platform == RuntimePlatform.Android ? androidTexture : iphoneTexture;
	}
}
