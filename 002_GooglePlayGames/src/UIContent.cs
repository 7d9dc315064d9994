/// <summary>
/// Base of the content views placed on buttons and tabs (the UIC* views); it shows and hides as
/// one unit.
/// </summary>
public class UIContent : UIContainer {
}
