/*
 * Plays a sprite-sheet animation by stepping a material's texture offset through a size-by-size
 * grid once every tickCount physics steps.
 */
using UnityEngine;

public class TileAnimate : MonoBehaviour
{
	public Material material;

	public int size = 1;

	public int tickCount = 5;

	private int count;

	private float tile;

	private int tick;

	private float xOffset;

	private float yOffset;

	private void Start()
	{
		// Each tile spans 1/size of the texture; size 4, for example, gives 0.25.
		this.tile = 1f / this.size;
		if (this.material != null)
		{
			this.material.SetTextureScale("_MainTex", new Vector2(this.tile, this.tile));
		}
	}

	private void FixedUpdate()
	{
		if (this.material == null)
		{
			return;
		}
		this.tick++;
		if (this.tick >= this.tickCount)
		{
			this.tick = 0;
		}
		if (this.tick != 0)
		{
			return;
		}
		// The offset advances along x, wraps to the next row in y, and returns to the first tile
		// after the last one.
		this.xOffset += this.tile;
		if (this.xOffset >= 1f)
		{
			this.xOffset = 0f;
			this.yOffset += this.tile;
			if (this.yOffset >= 1f)
			{
				this.yOffset = 0f;
			}
		}
		Vector2 offset = new Vector2(this.xOffset, this.yOffset);
		this.material.SetTextureOffset("_MainTex", offset);
	}
}
