// Stand-in for Unity's engine (UnityEngine): hides a serialized field in the inspector.
using System;

namespace UnityEngine {

	/// <summary>
	/// Editor-only; nothing at run time reads it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}
}
