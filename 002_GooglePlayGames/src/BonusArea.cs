/*
 * A grid cell marker that BonusMap creates as a child at a local position and later destroys
 * immediately. The open flag marks whether bonuses may appear in that cell.
 */
using UnityEngine;

public class BonusArea : AObject {

	public bool gizmos;
	public bool open;
	public float size;
	
	const float OFFSET = 0.2f;
	
	public static BonusArea Create(string name, float size, Vector3 position, Transform owner)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = owner;
		go.transform.localPosition = position;
		
		BonusArea area = go.AddComponent<BonusArea>();
		area.size = size;
		return area;
	}
	
	public void Destroy()
	{
		DestroyImmediate(gameObject);
	}
}
