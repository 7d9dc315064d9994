/// <summary>
/// One hit: the amount of health it takes. Serializable so a weapon can set it in the inspector.
/// </summary>
[System.Serializable]
public class Damage {

	public float value;

	public Damage() {
	}

	public Damage(float value) {
		this.value = value;
	}
}
