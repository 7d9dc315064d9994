/*
 * Floating text taken from and returned to the SceneResources pool. While its timer runs, it
 * drifts by force per second and fades out, then returns itself to the pool.
 */
using UnityEngine;

public class GameMessage : AObject
{
	public UIText textView;
	
	public float time;
	public Vector3 force;
	public bool lookAtCamera;
	
	public string text
	{
		set { textView.text = value; }
	}
	
	float timer;
	
	void OnEnable()
	{
		timer = time;
		if (lookAtCamera)
		{
			goTransform.forward = Camera.mainCamera.transform.forward;
		}
	}
	
	void LateUpdate()
	{
		if (timer > 0)
		{
			float deltaTime = Time.deltaTime;
			timer -= Time.deltaTime;
			// Alpha falls linearly from 1 to 0: with time 2, the alpha is 0.75 after 0.5 s.
			textView.alpha = timer / time;
			position += force * deltaTime;
		}
		else
		{
			Remove();
		}
	}
	
	public GameMessage Instantiate(Vector3 position)
	{
		GameObject go = SceneResources.Pop(gameObject, position, Quaternion.identity);
		go.SetActiveRecursively(true);
		return go.GetComponent<GameMessage>();
	}
	
	public void Remove()
	{
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
}
