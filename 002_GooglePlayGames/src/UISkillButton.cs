/*
 * Skill button whose cooldown shows on a progress bar: SetCooldown empties the bar and disables
 * the button, each fixed update fills it by elapsed time, and once the time runs out Reload fills
 * it and enables the button. Setting disable freezes this and empties the bar.
 */
using UnityEngine;
using System;

public class UISkillButton : UIContainer {
    public Action<UISkillButton> onClicked;
    public UIButton button;
    public UIView icon;
    public UIText text;
    public UIProgressBar progressBar;

    private float timer;
    private float time;

    public int count {
        set { text.text = value.ToString(); }
    }

    bool isDisabled = false;

    public bool disable {
        get {
            return isDisabled;
        }
        set {
            isDisabled = value;
            if (value == true) {
                progressBar.progress = 0;
                button.disable = true;
            } else {
                // After re-enabling, the button unlocks only if the bar is full.
                button.disable = !(progressBar.progress == 1);
            }
        }
    }

    void Start () {
        button.onClicked += OnClicked;
    }

    void FixedUpdate () {
        if (!isDisabled) {
            UpdateProgress(Time.deltaTime);
        }
    }

    public void Init (Texture icon, int count) { 
        this.icon.texture = icon;
        this.count = count;
    }

    public void Reload () {
        time = timer = 0;
        progressBar.progress = 1;
        button.disable = false;
    }

    public void SetCooldown (float time) {
        progressBar.progress = 0;
        button.disable = true;
        timer = 0;
        this.time = time;
    }

    void UpdateProgress (float deltaTime) {
        if (timer < time) {
            timer += deltaTime;
            // With time 4, the bar reads 0.25 after 1 second; at 4 seconds Reload sets the bar to
            // 1 and zeroes both timers, which stops further updates.
            progressBar.progress = timer / time;
            if (timer >= time) {
                Reload();
            }
        }
    }

    void OnClicked (UIButton button) {
        if (onClicked != null) {
            onClicked(this);
        }
    }
}
