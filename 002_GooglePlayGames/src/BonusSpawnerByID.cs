/*
 * Spawns a bonus prefab, chosen by its index in the bonuses array, at a given point, passing a
 * rate and this object as the spawner.
 */
using UnityEngine;

public class BonusSpawnerByID : MonoBehaviour
{
	public Bonus[] bonuses;
    public void Spawn(int id, float rate, Vector3 point)
    {
        if (id >= 0 && id < bonuses.Length)
        {
            bonuses[id].Spawn(point, Quaternion.identity, rate, gameObject);            
        }
        else
        {
            Debug.Log("Invalid bonus id.");
        }
    }
    public static BonusSpawnerByID current
    {
        get
        {
            // Searches the scene on every access; the result is not cached.
            return FindObjectOfType(typeof(BonusSpawnerByID)) as BonusSpawnerByID;
        }
    }
}
