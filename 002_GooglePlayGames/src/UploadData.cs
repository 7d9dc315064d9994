/*
 * In Awake, additively loads the scene whose build index is held in sceneDataIndex.
 */
using UnityEngine;

public class UploadData : MonoBehaviour 
{
	public static int sceneDataIndex;
	
	void Awake () 
	{
		Application.LoadLevelAdditive(sceneDataIndex);
	}
}
