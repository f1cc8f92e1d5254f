/*
 * Copies the inspector's wheel radius, suspension distance, damper and spring values onto all four
 * wheel colliders, with separate spring strengths for front and rear.
 */
using UnityEngine;

[System.Serializable]
public class WheelSuspension_Script : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public float wheelRadius = 0.33f;
	public float springLength = 0.1f;
	public float damperForce = 50f;
	public float springForceFront = 8500f;
	public float springForceRear = 5500f;
    /// <summary>
    /// Running in Update reapplies the values every frame, so inspector edits during play take
    /// effect at once and replace other changes to these settings.
    /// </summary>
    public virtual void Update ()
	{
		FrontLeftWheel.radius = wheelRadius;
		FrontLeftWheel.suspensionDistance = springLength;
		// JointSpring is a struct, so the copy is edited and then assigned back; editing the copy
		// alone would not reach the collider.
		JointSpring front = FrontLeftWheel.suspensionSpring;
		front.spring = springForceFront;
		front.damper = damperForce;
		FrontLeftWheel.suspensionSpring = front;

		FrontRightWheel.radius = wheelRadius;
		FrontRightWheel.suspensionDistance = springLength;
		JointSpring frontRight = FrontRightWheel.suspensionSpring;
		frontRight.spring = springForceFront;
		frontRight.damper = damperForce;
		FrontRightWheel.suspensionSpring = frontRight;

		BackLeftWheel.radius = wheelRadius;
		BackLeftWheel.suspensionDistance = springLength;
		JointSpring back = BackLeftWheel.suspensionSpring;
		// Rear wheels take springForceRear (5500 by default) instead of the front's 8500, so the
		// rear springs are softer.
		back.spring = springForceRear;
		back.damper = damperForce;
		BackLeftWheel.suspensionSpring = back;

		BackRightWheel.radius = wheelRadius;
		BackRightWheel.suspensionDistance = springLength;
		JointSpring backRight = BackRightWheel.suspensionSpring;
		backRight.spring = springForceRear;
		backRight.damper = damperForce;
		BackRightWheel.suspensionSpring = backRight;
	}
}
