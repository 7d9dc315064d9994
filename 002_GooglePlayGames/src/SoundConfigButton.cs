/*
 * Spawns effect at this object's position and rotation each time the attached UIButton is clicked;
 * with no effect set, a click does nothing here.
 */
using UnityEngine;

[RequireComponent (typeof(UIButton))]
public class SoundConfigButton : AObject {

    public Effect effect;

    // Use this for initialization
    void Start()
    {
        UIButton uiButton = GetComponent<UIButton>();
        uiButton.onClicked += ((UIButton a) =>
        {
            if (effect != null)
            {
                effect.Instantiate(position, rotation);
            }
        });
    }
}
