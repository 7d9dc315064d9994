/// <summary>
/// A button whose face is a content view (text and icon, price, ...). The content is placed below
/// the button, so it shows and hides with it; callers cast it to the view they expect.
/// </summary>
public class UIButtonCustom : UIButton {

	public UIContent content;
}
