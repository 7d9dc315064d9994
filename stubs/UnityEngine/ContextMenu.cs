// Stand-in for Unity's engine (UnityEngine): marks a method as an inspector context-menu command.
using System;

namespace UnityEngine {

	/// <summary>
	/// Editor-only; nothing at run time reads it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute {

		public ContextMenu(string name) {
		}
	}
}
