/*
 * Keeps a mark prefab and a controller reference, but Start is empty, so it adds no mark.
 */
using UnityEngine;

public class BunkerMark : MonoBehaviour
{
    public Mark markPrefab;

    public MarksController marksController;

    private Mark mark;

    private void Start()
    {

    }
}
