using UnityEngine;

public class SkillMount : AObject
{
	public bool disable { get { return !gameObject.active; } }

	public SkillMount Instantiate(Vector3 position, Quaternion rotation)
	{
		// Objects come from the SceneResources pool, so OnEnable runs on each reuse and must reset
		// state.
		var gameObject = SceneResources.Pop(this.gameObject, position, rotation);
		gameObject.gameObject.SetActiveRecursively(true);
		return gameObject.GetComponent<SkillMount>();
	}

	public void Remove()
	{
		// Deactivate before pushing back so the pooled object stops updating.
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
}
