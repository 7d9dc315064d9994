/*
 * Divides the area around its position into a cols by rows grid of blockSize cells on the XZ
 * plane. It hands out the cell centres in turn or at random.
 */
using UnityEngine;

public class SpawnPoint : SpawnArea
{
	#region FIELDS

	public float blockSize = 1f;
	public int cols = 2;
	public int rows = 2;
	private Vector3[] points;
	private int pointIndex;

	#endregion
	
	#region PROPERTY
	
	public Vector3 point
	{
		get
		{
			// The grid is built on first use and cached, so moving the object later does not move
			// the points.
			if(points == null) points = GetPoints();
			// With zero cells the object's own position is returned.
			return points.Length > 0 ? points[pointIndex++ % points.Length] : position;
		}
	}
	
	public Vector3 randomPoint
	{
		get
		{
			if(points == null) points = GetPoints();
			return points.Length > 0 ? points[Random.Range(0, points.Length)] : position;
		}
	}

	#endregion

	#region METHODS

	private Vector3[] GetPoints ()
	{
		Vector3[] points = new Vector3[cols * rows];
		
		for(int i = 0; i < cols; i++)
		{
			for(int j = 0; j < rows; j++)
			{
				Vector3 posBlock = Vector3.zero;
				// Offsets are centred on position: with cols 2 and blockSize 1, x is -1 + i + 0.5,
				// giving -0.5 and 0.5.
				posBlock.x = -(blockSize * cols)/2 + i * blockSize + blockSize/2;
				posBlock.z = -(blockSize * rows)/2 + j * blockSize + blockSize/2;
				// Stored column-first within each row: cell (i, j) lands at i + j * cols.
				points[i + j * cols] = position + posBlock;
			}
		}
		
		return points;
	}
	
	public override Vector3 GetPoint ()
	{
		return point;
	}

	#endregion
}
