/*
 * Bakes a grid of ground heights over a rectangular area by raycasting down from above, then
 * answers height queries with the nearest sample. Calculate, run from the context menu, fills
 * heights, cols, rows and offset, which are serialized but hidden. GetHeight needs these filled
 * and reads the same col * rows + row layout. Find locates the map by its tag and returns null if
 * nothing is tagged.
 */
using UnityEngine;

public class HeightMap : MonoBehaviour
{
    [HideInInspector]
    public float[] heights;
    [HideInInspector]
    public int cols, rows;
    [HideInInspector]
    public Vector3 offset;

    public Vector2 area;
    public float step = 1f;
    public float height = HEIGHT;
    public float distance = DISTANCE;
    public LayerMask layerMask;

    const string TAG = "HeightMap";
    const float HEIGHT = 100f;
    const float DISTANCE = 200f;

    public static HeightMap Find()
    {
        var go = GameObject.FindWithTag(TAG);
        return go != null ? go.GetComponent<HeightMap>() : null;
    }

    [ContextMenu("Calculate")]
    public void Calculate()
    {
        // An area of 10 with step 1 gives 11 samples per axis, covering both edges. Area 10 with
        // step 3 gives 4 samples, at 0, 3, 6 and 9, leaving the far edge unsampled.
        cols = (int)(area.x / step) + 1;
        rows = (int)(area.y / step) + 1;
        heights = new float[cols * rows];

        // offset is the area's min-X, min-Z corner at the transform's height; samples lie at
        // offset + (step * col, 0, step * row).
        offset = transform.position - new Vector3(area.x / 2f, 0f, area.y / 2f);

        for(int col = 0; col < cols; col++)
        {
            for (int row = 0; row < rows; row++)
            {
                var pt = offset + new Vector3(step * col, 0f, step * row);
                var index = col * rows + row;
                RaycastHit hit;
                // Each ray starts height above the sample and runs distance downward, so with the
                // defaults it finds surfaces on layerMask from 100 above to 100 below the
                // transform's y.
                if (Physics.Raycast(pt + Vector3.up * height, Vector3.down, out hit, distance, layerMask))
                {
                    heights[index] = hit.point.y;
                }
                else
                {
                    // A miss stores the transform's own y as that sample's height.
                    heights[index] = transform.position.y;
                }
            }
        }

    }

    public float GetHeight(Vector3 point)
    {
        point -= offset;
        // col is the x column and row the z row, each snapped to the nearest sample. Clamping gives
        // points outside the area the border heights.
        var col = Mathf.Clamp(Utils.RoundToInt(point.x / step), 0, cols - 1);
        var row = Mathf.Clamp(Utils.RoundToInt(point.z / step), 0, rows - 1);
        var index = col * rows + row;
        return heights[index];
    }

    /// <summary>
    /// Draws the area outline and, once baked, each sample at its stored height.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(transform.position, new Vector3(area.x, 0f, area.y));

        if (heights != null)
        {
            Gizmos.color = Color.green;
            for (int col = 0; col < cols; col++)
            {
                for (int row = 0; row < rows; row++)
                {
                    var point = offset + new Vector3(step * col, 0f, step * row);
                    point.y = GetHeight(point);
                    Gizmos.DrawCube(point, Vector3.one * 0.2f);
                }
            }
        }
    }
}
