/*
 * Declares an empty MonoBehaviourGUI subclass that adds no members of its own.
 */
using Prime31;

public class StoreKitGUIManager : MonoBehaviourGUI
{
}
