// Stand-in for Unity's engine (UnityEngine): declares a component another one needs on its object.
using System;

namespace UnityEngine {

	/// <summary>
	/// AddComponent adds the required component first when the object has none of that type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {

		public Type m_Type0;

		public RequireComponent(Type requiredComponent) {
			m_Type0 = requiredComponent;
		}
	}
}
