/*
 * Flies an AI plane through the child transforms of this object, which serve as hidden waypoints,
 * once the shared static waypoint index leaves its idle value of 1000. Start collects and hides
 * the children. Update parks this object at one of two fixed heights depending on whether the
 * index is still 1000. Otherwise it steers the plane toward the indexed child each frame, then
 * advances and wraps the index when the child comes within 3 units.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class AI_tagets : MonoBehaviour
{
	public Transform plane;

	private Transform AI_target;

	/// <summary>
	/// Static, so all instances share it; DirectionLookAtTarget sets it to 0 to start the AI run.
	/// </summary>
	public static int currentWaypoint = 1000;

	private Array AI_waypoints;

	// Use this for initialization
	public void Start()
	{
		AI_tagets.currentWaypoint = 1000;
		Vector3 position = base.transform.position;
		base.transform.position = new Vector3(position.x, 632.425f, position.z);
		this.AI_waypoints = new Array();
		// GetComponentsInChildren also returns this object's own Transform, which the check below
		// skips, so waypoint 0 is the first child found.
		foreach (Transform transform in base.GetComponentsInChildren(typeof(Transform)))
		{
			if (transform != base.transform)
			{
				this.AI_waypoints[this.AI_waypoints.length] = transform;
				transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
				transform.renderer.enabled = false;
			}
		}
	}

	// Update is called once per frame
	public void Update()
	{
		if (AI_tagets.currentWaypoint == 1000)
		{
			Vector3 position = base.transform.position;
			base.transform.position = new Vector3(position.x, 1032.425f, position.z);
		}
		else
		{
			Vector3 position = base.transform.position;
			base.transform.position = new Vector3(position.x, 32.42499f, position.z);
			this.AI_target = (Transform)this.AI_waypoints[AI_tagets.currentWaypoint];
			this.NavigateTowardsWaypoint();
		}
	}

	public void NavigateTowardsWaypoint()
	{
		// The target in the plane's local frame: x is the sideways offset and y the vertical
		// offset.
		Vector3 localTarget = this.plane.transform.InverseTransformPoint(((Transform)this.AI_waypoints[AI_tagets.currentWaypoint]).position);
		Debug.Log("magnitude " + localTarget.magnitude + " x " + localTarget.x);
		if (localTarget.magnitude < 3f)
		{
			this.AI_target.renderer.enabled = false;
			AI_tagets.currentWaypoint++;
			// Wrapping to 0 after the last waypoint makes the AI lap the course.
			if (AI_tagets.currentWaypoint >= this.AI_waypoints.length)
			{
				AI_tagets.currentWaypoint = 0;
			}
			this.AI_target = (Transform)this.AI_waypoints[AI_tagets.currentWaypoint];
		}
		moveairplane.speed = 55f;
		// Yaw about world up and roll about local z both follow the sideways offset: a target 10
		// units to the right turns 10 degrees per second and rolls the other way.
		this.plane.transform.Rotate(0f, Time.deltaTime * localTarget.x, 0f, Space.World);
		this.plane.transform.Rotate(0f, 0f, Time.deltaTime * localTarget.x * 1f * -1f);
		// Pitch input is the vertical offset inverted and divided by 10, so a target 20 units
		// above gives -2.
		moveairplane.axisValueVertical = localTarget.y * -1f / 10f;
	}

}
