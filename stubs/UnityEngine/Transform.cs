// Stand-in for Unity's engine (UnityEngine): position, rotation, scale and the parent/child hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Local position, rotation and scale relative to the parent; world values are composed through
	/// the parents (parent.TransformPoint of the local position, parent rotation * local rotation).
	/// foreach goes over the direct children.
	/// </summary>
	public class Transform : Component, IEnumerable {

		private Vector3 ownPosition = Vector3.zero;
		private Quaternion ownRotation = Quaternion.identity;
		private Vector3 ownScale = Vector3.one;
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() {
		}

		public Vector3 localPosition {
			get { return ownPosition; }
			set { ownPosition = value; }
		}

		public Quaternion localRotation {
			get { return ownRotation; }
			set { ownRotation = value; }
		}

		public Vector3 localScale {
			get { return ownScale; }
			set { ownScale = value; }
		}

		public Vector3 position {
			get { return parentTransform == null ? ownPosition : parentTransform.TransformPoint(ownPosition); }
			set { ownPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? ownRotation : parentTransform.rotation * ownRotation; }
			set { ownRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>
		/// The blue axis in world space; setting it turns the object to look that way.
		/// </summary>
		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 right {
			get { return rotation * Vector3.right; }
		}

		/// <summary>
		/// Setting keeps the world position, rotation and (as far as it can) scale, as Unity does.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (value == parentTransform)
					return;
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = LossyScale();
				SetParentRaw(value);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = value == null ? Vector3.one : value.LossyScale();
				ownScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
				if (gameObject.inWorld)
					gameObject.RefreshTree();
			}
		}

		/// <summary>
		/// The topmost transform of the hierarchy (this one when it has no parent).
		/// </summary>
		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		private static float Divide(float a, float b) {
			return b == 0f ? a : a / b;
		}

		/// <summary>
		/// Product of the local scales up the hierarchy (rotations ignored).
		/// </summary>
		private Vector3 LossyScale() {
			if (parentTransform == null)
				return ownScale;
			Vector3 p = parentTransform.LossyScale();
			return new Vector3(p.x * ownScale.x, p.y * ownScale.y, p.z * ownScale.z);
		}

		/// <summary>
		/// Links to the new parent without touching the local values.
		/// </summary>
		internal void SetParentRaw(Transform newParent) {
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}

		internal void CopyLocal(Transform source) {
			ownPosition = source.ownPosition;
			ownRotation = source.ownRotation;
			ownScale = source.ownScale;
		}

		/// <summary>
		/// A point in this transform's local space, in world space.
		/// </summary>
		public Vector3 TransformPoint(Vector3 position) {
			Vector3 scaled = new Vector3(position.x * ownScale.x, position.y * ownScale.y, position.z * ownScale.z);
			Vector3 inParent = ownRotation * scaled + ownPosition;
			return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 position) {
			Vector3 inParent = parentTransform == null ? position : parentTransform.InverseTransformPoint(position);
			Vector3 unrotated = Quaternion.Inverse(ownRotation) * (inParent - ownPosition);
			return new Vector3(Divide(unrotated.x, ownScale.x), Divide(unrotated.y, ownScale.y), Divide(unrotated.z, ownScale.z));
		}

		public void Rotate(Vector3 eulerAngles) {
			Rotate(eulerAngles, Space.Self);
		}

		/// <summary>
		/// Self: about the object's own axes; World: about the world axes.
		/// </summary>
		public void Rotate(Vector3 eulerAngles, Space relativeTo) {
			Quaternion turn = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self)
				ownRotation = ownRotation * turn;
			else
				rotation = turn * rotation;
		}

		/// <summary>
		/// Turns the object angle degrees about the world axis through point (position and rotation).
		/// </summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		/// <summary>
		/// Unity 4 (obsolete there): turns about the object's own axis by angle in radians.
		/// </summary>
		public void RotateAroundLocal(Vector3 axis, float angle) {
			ownRotation = ownRotation * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis);
		}

		public void LookAt(Transform target) {
			LookAt(target.position);
		}

		/// <summary>
		/// Points forward at worldPosition with up as close to world up as possible.
		/// </summary>
		public void LookAt(Vector3 worldPosition) {
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 0f)
				rotation = Quaternion.LookRotation(direction);
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}
