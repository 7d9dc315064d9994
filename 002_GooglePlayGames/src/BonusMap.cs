/*
 * A grid of rows by cols square cells of side size, indexed around the map object's origin, that
 * records which cells are open for bonuses. Resize builds one BonusArea child per cell.
 * CreateCache copies each cell's open flag into cacheMap and destroys the children, and
 * RestoreFromCache rebuilds the children from that array. IsOpened and GetRandomPoint read only
 * cacheMap, so CreateCache must have run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusMap : MonoBehaviour {
	
	public BonusArea[] areas;
	
	public float size = 4;	
	public int rows = 20;
	public int cols = 20;
	
	public static BonusMap current
	{
		get
		{
			// The lookup is by object name on every access, and it returns null unless an object
			// named BonusMap exists.
			GameObject go = GameObject.Find("BonusMap");
			return go != null ? go.GetComponent<BonusMap>() : null;
		}
	}	
	
	public bool gizmos
	{
		get
		{
			// Reports only the first area's flag, and false when there are no areas.
			foreach(BonusArea area in areas)
			{
				return area.gizmos;
			}
			
			return false;
		}
		set
		{
			foreach(BonusArea area in areas)
			{
				area.gizmos = value;
			}
		}
	}

	public void Resize(float size, int rows, int cols)
	{
		this.size = size;
		this.rows = rows;
		this.cols = cols;
		
		Clear();
		
		// Row-major layout: cell (i, j) is stored at i * cols + j.
		areas = new BonusArea[rows * cols];
		
		for(int i = 0; i < rows; i++)
		{
			for(int j = 0; j < cols; j++)
			{
				Vector3 point = GetPoint(i, j);
				areas[i * cols + j] = BonusArea.Create("BonusArea" + i + "x" + j, size, point, transform);
			}
		}
	}

	public bool[] cacheMap;

	public void CreateCache()
	{
		cacheMap = new bool[areas.Length];
		for(int i = 0; i < areas.Length; i++)
		{
			cacheMap[i] = areas[i].open;
		}

		Clear();
	}

	public void RestoreFromCache()
	{
		areas = new BonusArea[rows * cols];
		
		for(int i = 0; i < rows; i++)
		{
			for(int j = 0; j < cols; j++)
			{
				Vector3 point = GetPoint(i, j);
				
				BonusArea area = BonusArea.Create("BonusArea" + i + "x" + j, size, point, transform);
				int index = i * cols + j;
				area.open = cacheMap[index];
				areas[index] = area;
			}
		}
	}
	
	public void Clear()
	{
		if(areas != null)
		{
			foreach(BonusArea area in areas)
			{
				area.Destroy();
			}
		}
		
		areas = new BonusArea[0];
	}
	
	public bool IsOpened(int x, int y)
	{
		if(x >= 0 && y >= 0 && x < rows && y < cols)
		{
			int i = x * cols + y;
			// Cells past the end of cacheMap count as closed.
			return i < cacheMap.Length ? cacheMap[i] : false;		
		}
		return false;
	}
	
	public bool IsOpened(Vector3 point)
	{
		// Example: with size 4 and rows 20 the offset is 40, so x = 2 gives (2 + 40) / 4 = 10.5
		// before rounding to a cell index.
		Vector2 offset = new Vector2(size * (rows / 2), size * (cols / 2));
		return IsOpened(Utils.RoundToInt((point.x + offset.x) / size), Utils.RoundToInt((point.z + offset.y) / size));
	}
	
	public Vector3 GetRandomPoint(Vector3 location, float radius)
	{
		Vector2 area = GetCoords(location);
		// The radius is truncated to whole cells. Radius 8 with size 4 scans a 5 by 5 block around
		// the location's cell and skips the centre cell.
		int range = (int) (radius / size);
		List<Vector3> result = new List<Vector3>();
		int count = range * 2 + 1;
		for(int i = 0; i < count; i++)
		{
			for(int j = 0; j < count; j++)
			{
				int x = (int) area.x + i - range;
				int z = (int) area.y + j - range;
				if((area.x != x || area.y != z) && IsOpened(x, z))
				{
					result.Add(GetPoint(x, z));
				}
			}
		}
		
		// Falls back to the given location when no open neighbour exists.
		return result.Count > 0 ? result[Random.Range(0, result.Count)] : location;
	}
	
	Vector3 GetPoint(int row, int col)
	{
		return new Vector3(row - rows / 2, 0, col - cols / 2) * size;
	}
	
	Vector2 GetCoords(Vector3 point)
	{
		Vector3 normal = point / size;
		// Inverse of GetPoint: point (8, 0, -4) with size 4 on a 20 by 20 grid gives cell (12, 9).
		return new Vector2(Utils.RoundToInt(normal.x) + rows / 2, Utils.RoundToInt(normal.z) + cols / 2);
	}
}
