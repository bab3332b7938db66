/*
 * Each frame copies the wheel collider's rotation and turns this object about y by twice the steer
 * angle, reversed: 15 degrees of steer gives -30.
 */
using System;
using UnityEngine;

[Serializable]
public class VolanAlignement : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;

	private float RotationValue = 0f;

	// Update is called once per frame
	public void Update()
	{
		base.transform.rotation = this.CorrespondingCollider.transform.rotation * Quaternion.Euler(0f, this.CorrespondingCollider.steerAngle * -2f, 0f);
	}
}
