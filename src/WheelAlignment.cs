/*
 * Each frame, places a visible wheel on its WheelCollider and spins it to match.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAlignment : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;

	public GameObject SlipPrefab;

	private float RotationValue = 0f;

	// Update is called once per frame
	public void Update()
	{
		RaycastHit raycastHit;
		Vector3 wheelCenter = this.CorrespondingCollider.transform.TransformPoint(this.CorrespondingCollider.center);
		// The ray runs from the wheel centre down by suspension distance plus radius. On a hit the
		// wheel sits one radius above the contact point; otherwise it sits at full suspension
		// extension.
		if (Physics.Raycast(wheelCenter, -this.CorrespondingCollider.transform.up, out raycastHit, this.CorrespondingCollider.suspensionDistance + this.CorrespondingCollider.radius))
		{
			base.transform.position = raycastHit.point + this.CorrespondingCollider.transform.up * this.CorrespondingCollider.radius;
		}
		else
		{
			base.transform.position = wheelCenter - this.CorrespondingCollider.transform.up * this.CorrespondingCollider.suspensionDistance;
		}
		base.transform.rotation = this.CorrespondingCollider.transform.rotation * Quaternion.Euler(this.RotationValue, this.CorrespondingCollider.steerAngle, 0f);
		// rpm times 6 gives degrees per second (360 / 60), so 100 rpm adds 600 degrees each
		// second.
		this.RotationValue += this.CorrespondingCollider.rpm * 6f * Time.deltaTime;
	}

}
