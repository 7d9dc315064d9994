using UnityEngine;

/// <summary>
/// Component with empty Start and Update; it only marks the object it is attached to.
/// </summary>
public class MainSettingsLanguage : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
