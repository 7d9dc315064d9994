/*
 * The emit point starts at positionTransform on enable. Each physics step it moves speed units per
 * second along the forward direction captured at that moment.
 */
using UnityEngine;

public class EmitMoveForwardPoints : EmitArea
{
    public float speed = 1f;

    Vector3 currentPoint = Vector3.zero;
    Vector3 currentForward;

    void OnEnable()
    {
        currentPoint = positionTransform.position;
        currentForward = positionTransform.forward;
    }

	void FixedUpdate () 
    {
        currentPoint += currentForward * speed * Time.deltaTime;
	}

    public override Vector3 GetPoint()
    {
        return currentPoint;
    }
}
