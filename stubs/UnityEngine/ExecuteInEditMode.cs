// Stand-in for Unity's engine (UnityEngine): lets a behaviour run in the editor too.
using System;

namespace UnityEngine {

	/// <summary>
	/// Editor-only; the stand-in is never in edit mode, so nothing reads it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute {
	}
}
