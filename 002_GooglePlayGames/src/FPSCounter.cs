/*
 * Shows frames per second in a GUI box. The value is recomputed every updateTime seconds as frames
 * counted divided by elapsed time.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour
{
	public float updateTime = 1.0f;
	public Rect rect = new Rect(25, 70, 64, 24);
	
	float time = 0.0f;
	float timer = 0.0f;
	int frame = 0;
	int fps = 0;
	
	void Awake () {
		useGUILayout = false;
	}
	
	void OnGUI() 
	{
		GUI.Box(rect, "FPS : " + fps);
	}
	
	void Update()
	{
		float dt = Time.deltaTime;
		time += dt;
		frame++;
		
		if((timer += Time.deltaTime) >= updateTime)
		{
			// For example, 58 frames over 1.02 s gives 56.86, which truncates to 56.
			fps = (int) (frame / time);
			timer = 0;
			frame = 0;
			time = 0;
		}
	}
}
