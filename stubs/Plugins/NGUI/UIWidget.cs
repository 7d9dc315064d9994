// Stand-in for NGUI's UIWidget: the game only checks whether a renderer's object carries one.
using UnityEngine;

/// <summary>
/// Marks an NGUI element; it has no members here.
/// </summary>
public class UIWidget : MonoBehaviour {
}
