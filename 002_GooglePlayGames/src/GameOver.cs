/*
 * Restarts the current level when its button is clicked.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
	public UIButton button;
	
	void Start()
	{
		button.onClicked += (a) => { Game.RestartLevel(); };
	}
}
