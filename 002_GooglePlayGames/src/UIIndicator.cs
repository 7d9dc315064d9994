using System.Collections.Generic;

/// <summary>
/// Shows exactly one of its state elements, chosen by index (page dots, mission type icons, glass
/// cracks, ...). While the indicator is hidden none shows; the index is kept for the next show.
/// </summary>
public class UIIndicator : UIContainer {

	public List<UIElement> states = new List<UIElement>();

	int stateIndex = 0;

	public int state {
		get { return stateIndex; }
	}

	public override bool show {
		get {
			return base.show;
		}
		set {
			base.show = value;
			SetState(stateIndex);
		}
	}

	/// <summary>
	/// An index outside the list hides every state.
	/// </summary>
	public void SetState (int state) {
		for (int i = 0; i < states.Count; i++) {
			if (states[i] != null) {
				states[i].show = show && i == state;
			}
		}
		stateIndex = state;
	}
}
