/*
 * Fades every GEColorParticle material under this object from startColor to endColor over time
 * seconds. Start collects the materials, and ResetComponent restores startColor and the timer.
 * UpdateComponent reports true while fading. With oneShot off it restarts the timer instead of
 * finishing, so the emitter stays alive.
 */
using UnityEngine;

public class GEColorComponent : GEComponent
{
    public float time = 0.5f;
    public bool oneShot = true;
    public Color startColor = Color.white;
    public Color endColor = new Color(0.25f, 0.25f, 0.25f);

    Material[] materials;
    float timer;

    void Start()
    {
        var items = GetComponentsInChildren<GEColorParticle>();
        materials = new Material[items.Length];
        for(int i = 0; i < items.Length; i++)
        {
            materials[i] = items[i].renderer.material;
        }
    }

    public override void ResetComponent()
    {
        timer = 0f;
        if(materials != null)
        {
            foreach(var item in materials)
            {
                item.color = startColor;
            }
        }
    }

    public override bool UpdateComponent(float deltaTime)
    {
        if (timer < time)
        {
            timer += deltaTime;
            for(int i = 0; i < materials.Length; i++)
            {
                // Color.Lerp clamps t, so a step that passes time lands exactly on endColor.
                materials[i].color = Color.Lerp(startColor, endColor, timer / time);
            }
            return true;
        }
        else if (!oneShot)
        {
            timer = 0f;
            return true;
        }
        return false;
    }
}
