/*
 * Two front wheels whose brake torque loading holds at 1000 and then sets to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class touchInput : MonoBehaviour
{
	public WheelCollider FrontRightWheel;

	public WheelCollider FrontLeftWheel;
}
