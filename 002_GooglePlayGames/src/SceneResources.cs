/*
 * Pools GameObjects by name through a static instance set in Awake, so Awake must run before any
 * call. Pop reuses a queued object with the prefab's name, moving it to the requested position and
 * rotation, or instantiates a new one. Push returns an object to the queue for its name, and
 * Buffer pre-creates and queues an instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneResources : MonoBehaviour
{
	Dictionary<string, Queue<GameObject>> resources = new Dictionary<string, Queue<GameObject>>();
	private static SceneResources instance;

	private void Awake()
	{
		instance = this;
	}

	public static GameObject Pop(GameObject item, Vector3 position, Quaternion rotation)
	{
		string name = item.name;
		Dictionary<string, Queue<GameObject>> resources = instance.resources;

		if (resources.ContainsKey(name))
		{
			Queue<GameObject> queue = resources[name];

			if (queue.Count > 0)
			{
				// The queue is first-in, first-out, so the object pushed earliest is reused first.
				GameObject result = queue.Dequeue();
				Transform transform = result.transform;

				transform.position = position;
				transform.rotation = rotation;
				return result;
			}
		}

		return InstantiateItem(item, position, rotation);
	}

	public static void Push(GameObject item)
	{
		string name = item.name;
		Dictionary<string, Queue<GameObject>> resources = instance.resources;

		if (resources.ContainsKey(name))
		{
			Queue<GameObject> queue = resources[name];
			queue.Enqueue(item);
		}
		else
		{
			Queue<GameObject> queue = new Queue<GameObject>();

			queue.Enqueue(item);
			resources.Add(name, queue);
		}
	}

	public static GameObject Buffer(GameObject item, Vector3 position, Quaternion rotation)
	{
		GameObject result = InstantiateItem(item, position, rotation);

		Push(result);
		return result;
	}

	public static GameObject InstantiateItem(GameObject item, Vector3 position, Quaternion rotation)
	{
		GameObject result = (GameObject)Object.Instantiate(item, position, rotation);

		// Instantiate appends "(Clone)" to the name; restoring the prefab name keeps copies under
		// the same key that Pop looks up.
		result.name = item.name;
		return result;
	}

	[ContextMenu("PrintPool")]
	private void PrintPool()
	{
		foreach (string item in resources.Keys)
			Debug.Log(item + " = " + resources[item].Count);
	}
}
