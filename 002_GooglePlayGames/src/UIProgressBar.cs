/// <summary>
/// A bar filled by progress, 0 (empty) to 1 (full). The base keeps the value; subclasses draw it.
/// </summary>
public class UIProgressBar : UIElement {

	float progressValue = 0;

	public virtual float progress {
		get { return progressValue; }
		set { progressValue = value; }
	}
}
