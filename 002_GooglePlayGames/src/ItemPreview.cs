/*
 * Base shop-preview data with an icon, prefab and info text; Init does nothing and both values are
 * 0 unless a subclass overrides them.
 */
using UnityEngine;

public class ItemPreview : MonoBehaviour {

    public Texture icon;
    public GameObject prefab;
    public string info;

    public virtual void Init(ItemType itemType, GameObject previewObject){}

    public virtual int GetValue()
    {
        return 0;
    }

    public virtual int GetValueByIndex(int index)
    {
        return 0;
    }
}
