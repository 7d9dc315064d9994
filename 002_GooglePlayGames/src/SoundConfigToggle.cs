/*
 * Spawns effect at this object's position and rotation whenever the attached UIToggle is clicked;
 * with no effect set, a click does nothing here.
 */
using UnityEngine;

[RequireComponent (typeof(UIToggle))]
public class SoundConfigToggle : AObject {

    public Effect effect;

    // Use this for initialization
    void Start()
    {
        UIToggle uiToggle = GetComponent<UIToggle>();
        uiToggle.onClicked += ((UIToggle a) =>
        {
            if (effect != null)
            {
                effect.Instantiate(position, rotation);
            }
        });
    }
}
