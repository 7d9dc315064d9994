/*
 * Lays out one indicator dot per page in a row centred on the container, and lights the dot of the
 * current page.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArmoryItemBarPageDots : MonoBehaviour
{
    public UIContainer container;
    public GameObject dotPrefab;
    public Vector3 direction = Vector3.right;
    public float distance = 10;

    List<GameObject> dotsObjects;
    List<UIIndicator> dots;

    public void Setup(int pageCount)
    {
        Reset();

        // Dots are added from the highest i down, so dots[0] lies furthest against direction and
        // each next dot sits one distance further along it.
        for (int i = pageCount - 1; i >= 0; i--)
        {
            // Example: 3 pages at distance 10 give offsets of -10, 0 and 10 from the container
            // position.
            float totalDistance = pageCount * distance / 2 - distance / 2;
            float pageDistance = totalDistance - i * distance;
            GameObject dotObject = (GameObject)Instantiate(dotPrefab);
            dotObject.transform.parent = container.transform;
            dotObject.transform.position = container.position + direction * pageDistance;
            dotsObjects.Add(dotObject);

            UIIndicator dot = dotObject.GetComponent<UIIndicator>();
            dots.Add(dot);
        }
    }

    public void UpdateDot(int page)
    {
        for (int i = 0; i < dots.Count; i++)
        {
            dots[i].SetState(page == i ? 1 : 0);
        }
    }

    public void Reset()
    {
        dots = new List<UIIndicator>();
        // Dots from an earlier Setup are destroyed, so repeated category changes don't pile up
        // dots.
        if (dotsObjects != null)
        {
            for (int i = 0; i < dotsObjects.Count; i++)
            {
                Destroy(dotsObjects[i]);
            }
        }
        dotsObjects = new List<GameObject>();
    }
}
