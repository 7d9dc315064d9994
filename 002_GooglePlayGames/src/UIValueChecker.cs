/*
 * Steps a value by increment with the next and previous buttons, passes it through
 * valueInterval.Clamp, and shows it rounded to two decimals, so 3.14159 shows as 3.14.
 */
using UnityEngine;

public class UIValueChecker : MonoBehaviour {

    public UIText valueText;
    public UIButton nextButton;
    public UIButton prevButton;

    public float increment = 1.0f;
    public Interval valueInterval = new Interval(0.0f, 10.0f);
    public float val { get; private set; }

    void Start () {
        nextButton.onClicked += (a) => { UpdateValue(increment); };
        prevButton.onClicked += (a) => { UpdateValue(-increment); };
    }

    void UpdateValue (float delta) {
        val = valueInterval.Clamp(val + delta);
        valueText.text = string.Format("{0}", Mathf.Round(val * 100) / 100);
    }

    public void Init (float value) {
        // Resetting to 0 first makes Init set the value outright instead of adding to the old one.
        val = 0.0f;
        UpdateValue(value);
    }
}
