using UnityEngine;

[ExecuteInEditMode()]
public class BootFromEditor : MonoBehaviour {
#if UNITY_EDITOR 
	void Awake()
	{
		Application.LoadLevelAdditive("_Boot");
	}
#endif	
}
