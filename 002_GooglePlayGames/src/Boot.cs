/*
 * Boot scene entry that starts metrics, then waits five seconds before loading the main scene
 * asynchronously.
 */
using UnityEngine;

public class Boot : MonoBehaviour
{
	private const float EDITOR_TIMER = 1f;

	private const float OTHER_TIMER = 5f;

	private void Start()
	{
		Metrics.Init();
		Invoke("Load", OTHER_TIMER);
	}

	private void Load()
	{
		Game.LoadLevelAsync(Scene.Main);
	}
}
