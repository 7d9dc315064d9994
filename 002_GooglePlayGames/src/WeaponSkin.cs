/*
 * Shows the GameObjects of the entry whose name matches the current weapon, hides all other
 * entries, and keeps that entry's animation clip.
 */
using UnityEngine;
using System;

public class WeaponSkin : MonoBehaviour
{
    public MultiGun multiGun;
    public WeaponObject[] weapons;

    public UnitAnimationClip clip { get; private set; }

    private void Start()
    {
        // Depends on MultiGun.Init having run; otherwise nothing switches and clip stays null.
        if (multiGun.use != null)
        {
            SwitchSkin(multiGun.use.name);
        }
    }

    public void SwitchSkin(string weaponName)
    {
        // Because everything is hidden first, an unknown name leaves all entries hidden and clip
        // unchanged. With duplicate names, the last match sets clip.
        foreach (WeaponObject wo in weapons)
        {
            wo.show = false;
        }

        foreach (WeaponObject wo in weapons)
        {
            if (wo.name.Equals(weaponName))
            {
                wo.show = true;
                clip = wo.clip;
            }
        }
    }

    [Serializable]
    public class WeaponObject
    {
        public string name = string.Empty;
        public GameObject[] objects;
        public UnitAnimationClip clip;

        public bool show
        {
            set
            {
                foreach (GameObject go in objects)
                {
                    go.SetActiveRecursively(value);
                }
            }
        }
    }
}
