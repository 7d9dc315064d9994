/*
 * Pooled skill object: Instantiate takes an instance from SceneResources and activates it, and
 * Remove deactivates it and pushes it back.
 */
using UnityEngine;

public class SkillMount : AObject
{
	public bool disable { get { return !gameObject.active; } }

	public SkillMount Instantiate(Vector3 position, Quaternion rotation)
	{
		var instance = SceneResources.Pop(this.gameObject, position, rotation);
		instance.gameObject.SetActiveRecursively(true);
		return instance.GetComponent<SkillMount>();
	}

	public void Remove()
	{
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
}
