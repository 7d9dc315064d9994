/*
 * Restarts the level when its button is clicked.
 */
using UnityEngine;

public class Victory : MonoBehaviour 
{
	public UIButton button;
	
	void Start () 
	{
		button.onClicked += (a) => { Game.RestartLevel(); };
	}
}
