/// <summary>
/// Base class for components notified by Player. Both hooks do nothing by default.
/// </summary>
public abstract class PlayerListener : AObject
{
	public virtual void OnUnitSet(Unit unit) { }
    public virtual void OnOrderMade(Order order) { }
}
