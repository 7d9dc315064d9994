/*
 * Keeps the player's list of AimTarget objects, which add and remove themselves, and picks aim
 * targets from it. FixedUpdate copies the unit's position into the inherited position field and
 * re-sorts the list whenever GetTick(SORT_DELAY) is true, so that GetTarget can read targets[0].
 * RemoveAimTarget re-sorts at once. Sorting and selection measure distance from the position
 * cached at the last FixedUpdate, and nothing updates until OnUnitSet supplies a unit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AimManager : PlayerListener {
	
	private const int SORT_DELAY = 10;
	
	/// <summary>
	/// Raised after a target has been removed and the list re-sorted.
	/// </summary>
	public static event Action<AimTarget> onTargetRemove;
	
	/// <summary>
	/// Searches for the object tagged Player on every read, so callers that use it often cache the
	/// result, as AimTarget does.
	/// </summary>
	public static AimManager current {
		get {
			
			GameObject playerObject = GameObject.FindWithTag("Player");
			return playerObject != null ? playerObject.GetComponentInChildren<AimManager>() : null;
			
		}
	}
	
	public List<AimTarget> targets = new List<AimTarget>();
	
	AimTarget currentTarget;
	
	Unit unit;
	
	public float range = 10;
	public float distanceSameRange = 4;
	public float directionAngle = 10;
	public float autoAimAngle = 30;
	
	void FixedUpdate() {
		
		if (unit == null)
			return;
		
		position = unit.position;
		
		if(GetTick(SORT_DELAY)) {
			SortTargets();
		}
	}
	
	public override void OnUnitSet(Unit unit) {
		this.unit = unit;
	}

	/// <summary>
	/// Higher priority sorts first, and equal priorities go nearest first. GetTarget reads
	/// targets[0], so that is the highest priority present.
	/// </summary>
	int CompareAimTargets(AimTarget a, AimTarget b) {
		int priorityA = (int) a.priority;
		int priorityB = (int) b.priority;
		
		if (priorityA == priorityB) {
			// Ties on priority compare distance to the cached player position. An equal distance
			// returns 0, and List.Sort does not keep the previous order of equal elements.
			float distanceA = Vector3.Distance(a.position, position);
			float distanceB = Vector3.Distance(b.position, position);
			return Math.Sign(distanceA - distanceB);
		}
		else {
			return Math.Sign(priorityB - priorityA);
		}
	}
	
	public void AddAimTarget(AimTarget target) {
		// Duplicates are ignored, because a target can register both in OnEnable and when the
		// scenario starts.
		if (!targets.Contains(target))
			targets.Add(target);
	}

	public void RemoveAimTarget(AimTarget target) {
		targets.Remove(target);
		if (target == currentTarget)
			currentTarget = null;
		// Re-sorting here keeps targets[0] current without waiting for the next sort tick.
		SortTargets();
		
		if (onTargetRemove != null) {
			onTargetRemove(target);
		}
	}
	
	
	public void SortTargets() {
		targets.Sort(CompareAimTargets);
	}
	
	public AimTarget GetTarget() {
		if (targets.Count > 0) {
			AimTarget target = targets[0];
			// Returns null when the first target is Never (so all are) or out of range, even if a
			// later target would qualify.
			if (target.priority == AimTarget.Priority.Never || Utils.IsDistanceHigh(position, target.position, range)) {
				return null;
			}
			else {
				return target;
			}
		}
		else {
			return null;
		}
	}
	
	public AimTarget GetTarget(Vector3 vector) {
		AimTarget result = null;
		
		// The threshold starts at the cosine of autoAimAngle, so only targets within that angle of
		// vector count. With 30 it is about 0.866: a target 20 degrees off (dot about 0.94) passes
		// and one 40 degrees off (about 0.77) does not. Raising max to each accepted dot keeps the
		// smallest angle.
		float max = Mathf.Cos(autoAimAngle * Mathf.Deg2Rad);
		
		for (int i = 0; i < targets.Count; i++) {
			AimTarget target = targets[i];
			
			if (target.priority == AimTarget.Priority.Never) {
				continue;
			}
			
			if (Utils.IsDistanceLow(target.position, position, range)) {
				// vector is normalized, so its length does not change the choice.
				float dot = Vector3.Dot(vector.normalized, (target.position - position).normalized);
				if (dot > max) {
					max = dot;
					result = target;
				}
			}
		}
		
		return result;
	}
	
	public AimTarget GetTargetWithPriority(AObject target) {
		AimTarget result = GetTarget();
		
		// Only a strictly higher priority replaces the first-ranked target, and null comes back
		// whenever GetTarget finds none.
		if (result != null && target != null && result != target) {
			AimTarget aimTarget = target as AimTarget;
			if (aimTarget.priority > result.priority) {
				result = aimTarget;
			}
		}
		
		return result;
	}
	
	public bool ContainsTarget(AObject target) {
		// An object that is not an AimTarget is looked up as null.
		return targets.Contains(target as AimTarget);
	}
	
	void OnDestroy() {
		// Clears the list without calling RemoveAimTarget, so onTargetRemove is not raised here.
		targets.Clear();
	}
	
	void OnDrawGizmos() {
		Gizmos.color = Color.yellow;
		
		// The gizmo splits autoAimAngle into two halves around forward. With range 10 and angle
		// 30, radius is about 9.66 and rightOffset about 2.59, which draws a triangle with its
		// apex at the transform.
		float radius = range * Mathf.Cos(autoAimAngle / 2 * Mathf.Deg2Rad);
		
		float rightOffset = range * Mathf.Sin(autoAimAngle / 2 * Mathf.Deg2Rad);
		
		Vector3 v1 = transform.position + transform.forward * radius - transform.right * rightOffset;
		Vector3 v2 = transform.position + transform.forward * radius + transform.right * rightOffset;
		
		Gizmos.DrawLine(transform.position, v1);
		Gizmos.DrawLine(transform.position, v2);
		Gizmos.DrawLine(v1, v2);
	}
}
