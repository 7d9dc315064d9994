/*
 * Samples a curve through a point array by the parameter t, chosen by point count: one point, a
 * straight line, a quadratic Bézier, or Catmull-Rom segments for four or more. A null or empty
 * array gives Vector3.zero. Update swaps the array in place. length adds the straight distances
 * between neighbours, not the arc length.
 */
using UnityEngine;

public class Curve3D
{
    private Vector3[] points;

    public Curve3D(Vector3[] points)
    {
        this.points = points;
    }

    public float length
    {
        get
        {
            float dist = 0f;
            if (points != null)
            {
                for (int i = 0; i < points.Length - 1; i++)
                {
                    dist += Vector3.Distance(points[i], points[i + 1]);
                }
            }
            return dist;
        }
    }

    public void Update(Vector3[] points)
    {
        this.points = points;
    }

    public Vector3 Interp(float t)
    {
        int size = points != null ? points.Length : 0;
        if (size == 1)
        {
            return points[0];
        }
        else if (size == 2)
        {
            return Vector3.Lerp(points[0], points[1], t);
        }
        else if (size == 3)
        {
            float u = 1 - t;

            return (u * u * points[0]) + (2 * u * t * points[1]) + (t * t * points[2]);
        }
        else if (size > 3)
        {
            // With 5 points there are 2 sections. t = 0.75 gives currPt 1 and u 0.5, so points 1
            // to 4 are used. t = 1 clamps to currPt 1 with u = 1, ending at point 3.
            int numSections = size - 3;
            int currPt = Mathf.Min(Mathf.FloorToInt(t * (float)numSections), numSections - 1);
            float u = t * (float)numSections - (float)currPt;

            Vector3 a = points[currPt];
            Vector3 b = points[currPt + 1];
            Vector3 c = points[currPt + 2];
            Vector3 d = points[currPt + 3];

            return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
        }
        return Vector3.zero;
    }
}
