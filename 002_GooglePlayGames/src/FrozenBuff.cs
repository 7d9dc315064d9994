/*
 * Added to a game object for a set time, it sets the object's NavMeshAgent speed to 1 and restores
 * the saved speed when the timer ends.
 */
using UnityEngine;

public class FrozenBuff : MonoBehaviour
{
	NavMeshAgent navMeshAgent;

	float savedSpeed;
	float timer;

	public static FrozenBuff Init(GameObject gameObject, float time)
	{
		var self = gameObject.AddComponent<FrozenBuff>();
		self.timer = time;
		return self;
	}

	void Start()
	{
		navMeshAgent = GetComponent<NavMeshAgent>();
		if (navMeshAgent != null)
		{
			savedSpeed = navMeshAgent.speed;
			navMeshAgent.speed = 1;
		}
		else
			Remove();
	}

	void FixedUpdate()
	{
		if ((timer -= Time.deltaTime) <= 0)
			Remove();
	}

	public void Remove()
	{
		if (navMeshAgent != null)
			navMeshAgent.speed = savedSpeed;

		Destroy(this);
	}
}
