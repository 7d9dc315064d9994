/// <summary>
/// A toggle set that adds no members of its own; all of its behavior comes from UIToggleSet.
/// </summary>
public class UIActsBar : UIToggleSet {
}
