/*
 * Picks random points in a size-wide rectangle centred on this object, on the XZ plane at its
 * height: size 10 by 6 gives x offsets from -5 to 5 and z offsets from -3 to 3.
 */
using UnityEngine;

public class SquareArea : AObject {

    public Vector2 size;

    private Rect rect {
        get {
            return new Rect(-size.x / 2, -size.y / 2, size.x, size.y);
        }
    }

	public Vector3 point {
		get {
			Vector2 point = new Vector2(Random.Range(rect.x, rect.width / 2), Random.Range(rect.y, rect.height / 2));
			return position + new Vector3(point.x, 0, point.y);
		}
	}
}
