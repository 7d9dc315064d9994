/// <summary>
/// Anything that can take a Damage: found on colliders with GetComponent(typeof(Hitable)).
/// </summary>
public interface Hitable {

	void Hit(Damage damage);
}
