/*
 * Spins the wheel mesh to match its WheelCollider's rpm and turns it with the collider's steer
 * angle.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class WheelRotateScript : MonoBehaviour
{
	public WheelCollider myCollider;
	public virtual void FixedUpdate()
	{
		// Converts rpm to degrees for this step: for example, 60 rpm is 360 degrees per second,
		// which is 7.2 degrees over a 0.02 s step.
		transform.Rotate(myCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, myCollider.steerAngle - transform.localEulerAngles.z, transform.localEulerAngles.z);
	}

	public virtual void Main()
	{
	}

}
