/*
 * Shows progress by shifting a material's texture offset to one tile of a sprite sheet.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class TileProgressBar : UIProgressBar
{
	public float progressSource;
	
	Material materialSource;
	
	public Vector2 tiles = new Vector2(4, 4);
	public int segments = 8;
	
	public Material material
	{
		get
		{
			if (materialSource == null)
			{
				// Cached so the renderer's material is fetched only once.
				materialSource = renderer.material;
			}
			
			return materialSource;
		}
	}
	
	public override float progress
	{
		get { return progressSource; }
		set
		{
			progressSource = value;
			
			// With 8 segments on a 4x4 sheet, value 0.5 gives 3.5, tile (3,0) and offset (0.75,0);
			// value 1 gives 7, tile (3,1) and offset (0.75,0.25).
			float progress = Mathf.Clamp01(value) * (segments - 1);
			Vector2 offset = Vector2.zero;
			
			var tileX = (int)(progress) % (int)tiles.x;
			var tileY = (int)(progress / tiles.x);
			
			offset.x = 1.0f / tiles.x * tileX;
			offset.y = 1.0f / tiles.y * tileY;
			
			material.mainTextureOffset = offset;
		}
	}
}
