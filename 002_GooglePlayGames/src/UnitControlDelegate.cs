/// <summary>
/// What a control scheme talks to: gives it the unit being driven, or null when there is none.
/// </summary>
public interface UnitControlDelegate {

	Unit GetUnit();
}
