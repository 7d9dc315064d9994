/*
 * Simulates pointCount points that all start at positionTransform on enable and fly outward. Each
 * gets a random horizontal speed from radius and a random vertical speed from height. Every
 * physics step adds force to each velocity. GetPoint hands the points out in turn, so successive
 * particles follow different trajectories.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class EmitPointsVelocity : EmitArea
{
	protected class MyPoint
	{
		public Vector3 position;
		public Vector3 velocity;

		public MyPoint(Vector3 position, Vector3 velocity)
		{
			this.position = position;
			this.velocity = velocity;
		}
	}

	public int pointCount = 1;
    public Interval radius;
    public Interval height;
    public Vector3 force;

    List<MyPoint> points;
    int currentPointIndex;

	void OnEnable()
	{
		currentPointIndex = 0;
		points = InitPoints(positionTransform.position, radius, height, pointCount);
	}

	void FixedUpdate()
	{
		var dt = Time.deltaTime;
		foreach (var point in points)
		{
			point.velocity += force * dt;
			point.position += point.velocity * dt;
		}
	}

    public override Vector3 GetPoint()
    {
        var result = points[currentPointIndex].position;
        currentPointIndex++;
        // Wraps at pointCount, so with 3 points successive calls return 0, 1, 2, 0. With
        // pointCount 0 the list is empty and indexing it fails.
        if (currentPointIndex >= pointCount)
            currentPointIndex = 0;

        return result;
    }

	List<MyPoint> InitPoints(Vector3 position, Interval radius, Interval height, int count)
	{
		var points = new List<MyPoint>();
		for(int i = 0; i < count; i++)
		{
            // insideUnitCircle scaled by a radius drawn from the interval gives the XZ velocity; y
            // comes from height.
            var pt = UnityEngine.Random.insideUnitCircle * UnityEngine.Random.Range(radius.min, radius.max);
            var velocity = new Vector3(pt.x, UnityEngine.Random.Range(height.min, height.max), pt.y);
            points.Add(new MyPoint(position, velocity));
		}
		return points;
	}
}
