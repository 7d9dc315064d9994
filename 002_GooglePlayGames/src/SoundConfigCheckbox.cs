/*
 * Spawns effect at this object's position and rotation on every click of the attached UICheckBox;
 * with no effect set, a click does nothing here.
 */
using UnityEngine;

[RequireComponent (typeof(UICheckBox))]
public class SoundConfigCheckbox : AObject {

    public Effect effect;

	// Use this for initialization
	void Start () {
        UICheckBox uiCheckBox = GetComponent<UICheckBox>();
        uiCheckBox.onClicked += ((UICheckBox a) =>
        {
            if (effect != null)
            {
                effect.Instantiate(position, rotation);
            }
        });
	}
}
