/*
 * Declares an empty MonoBehaviour subclass that has no members of its own.
 */
using UnityEngine;

public class StoreKitEventListener : MonoBehaviour
{
}
