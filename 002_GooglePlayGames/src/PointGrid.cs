/*
 * Bakes a list of free spawn spots over a rectangular area, using grid samples spaced range apart.
 * A sample is kept only when a downward ray first hits a collider on terrainLayer and nothing on
 * layerMask lies within 1 unit. The points are serialized but hidden. Each keeps the transform's
 * height, not the hit height.
 */
using UnityEngine;
using System.Collections.Generic;

public class PointGrid : AObject
{
    public Vector2 area;
    public float range;
    public LayerMask layerMask;

    [HideInInspector]
    public Vector3[] points;
    public int terrainLayer = 12;

    const  float HEIGTH = 50f;
    const  float DISTANCE =  100f;

    public static PointGrid current
    { 
        get
        {
            var go = GameObject.FindWithTag("PointGrid");
            return go.GetComponent<PointGrid>();
        }
    }

    [ContextMenu("Calculate")]
    public void Calculate()
    {
        var validPoints = new List<Vector3>();

        var origin = transform.position - new Vector3(area.x / 2f, 0f, area.y / 2f);

        // Same sampling as a count of area over range plus one: area 10 and range 2 give 6 samples
        // per axis.
        var cols = (int)(area.x / range) + 1;
        var rows = (int)(area.y / range) + 1;

        for (int col = 0; col < cols; col++)
        {
            for (int row = 0; row < rows; row++)
            {
                var point = origin + new Vector3(range * col, 0f, range * row);
                RaycastHit hit;
                // Rays start 50 above the sample and reach 100 down, with no layer filter, so the
                // first collider hit decides.
                if (Physics.Raycast(point + Vector3.up * HEIGTH, Vector3.down, out hit, DISTANCE))
                {

                    if(hit.collider.gameObject.layer == terrainLayer)
                    {
                        // The overlap sphere is centred at the sample's own height, the
                        // transform's y, not at the ground hit.
                        var colliders = Physics.OverlapSphere(point, 1f, layerMask);
                        if (colliders.Length == 0)
                        {
                            validPoints.Add(point);
                        }
                    }
                }
            }
        }
        points = validPoints.ToArray();
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(transform.position, new Vector3(area.x, 0f, area.y));

        if (points != null)
        {
            Gizmos.color = Color.blue;
            foreach (var point in points)
            {
                Gizmos.DrawCube(point, Vector3.one * 0.5f);
            }
        }
    }
}
