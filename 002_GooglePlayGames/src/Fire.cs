using UnityEngine;

/// <summary>
/// Flame or laser beam. It stands where it is placed; the gun moves it with the launcher for
/// effectTime, and the area effect it carries burns what is inside.
/// </summary>
public class Fire : Mount {

	public float effectTime = 0.5f;
}
