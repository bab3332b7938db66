/*
 * Runs the player's checkpoint course and aims an indicator at the current checkpoint. Start
 * gathers the children of targets as waypoints, hides all but the current one and turns on grey
 * fog. Update keeps this object aimed at the target and offsets it by screen width. When Target
 * reports that the airplane entered a trigger, checkTarget advances to the next waypoint if it
 * lies within 350 units of this object. Finishing the last waypoint records the score, hands the
 * plane to the AI, shows the end GUI and stops the indicator.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class DirectionLookAtTarget : MonoBehaviour
{
	public Transform target;

	public static int currentWaypoint = 0;

	public GameObject targets;

	private static Array waypoints;

	private bool isdead = false;
	
	public Transform plane;

	// Use this for initialization
	public void Start()
	{
		this.isdead = false;
		this.target = null;
		DirectionLookAtTarget.waypoints = new Array();
		foreach (Transform transform in this.targets.GetComponentsInChildren(typeof(Transform)))
		{
			if (transform != this.targets.transform)
			{
				DirectionLookAtTarget.waypoints[DirectionLookAtTarget.waypoints.length] = transform;
				transform.renderer.enabled = false;
			}
		}
		this.target = (Transform)DirectionLookAtTarget.waypoints[DirectionLookAtTarget.currentWaypoint];
		this.target.renderer.enabled = true;
		Debug.Log("Starter");
		RenderSettings.fogColor = Color.grey;
		RenderSettings.fogDensity = 0.002f;
		RenderSettings.fog = true;
	}

	public void checkTarget()
	{
		Debug.Log("Check Target ");
		this.NavigateTowardsWaypoint();
	}

	// Update is called once per frame
	public void Update()
	{
		if (this.isdead)
		{
			return;
		}
		if (!this.target)
		{
			return;
		}
		base.transform.LookAt(this.target);
		float width = Screen.width;
		// Screen width divided by 1200 becomes the local x offset: 1200 pixels gives 1 and 600
		// pixels gives 0.5.
		width = width / 1200f;
		Vector3 localPosition = base.transform.localPosition;
		base.transform.localPosition = new Vector3(width, localPosition.y, localPosition.z);
	}

	public void NavigateTowardsWaypoint()
	{
		Vector3 localTarget = base.transform.InverseTransformPoint(((Transform)DirectionLookAtTarget.waypoints[DirectionLookAtTarget.currentWaypoint]).position);
		Debug.Log(localTarget.magnitude);
		// The distance is measured from this object, so a waypoint 300 units away counts as
		// reached and one 400 away does not.
		if (localTarget.magnitude < 350f)
		{
			((Transform)DirectionLookAtTarget.waypoints[DirectionLookAtTarget.currentWaypoint]).audio.Play();
			this.target.renderer.enabled = false;
			DirectionLookAtTarget.currentWaypoint++;
			if (DirectionLookAtTarget.currentWaypoint >= DirectionLookAtTarget.waypoints.length)
			{
				base.audio.Play();
				DirectionLookAtTarget.currentWaypoint = 0;
				// The score is the timer value at the moment the last waypoint is reached.
				userDatas.score = moveairplane.timer;
				Quaternion rotation = this.plane.transform.rotation;
				this.plane.transform.rotation = new Quaternion(0f, rotation.y, rotation.z, rotation.w);
				this.plane.gameObject.SendMessage("raz_for_ai");
				// Moving AI_tagets off its idle value of 1000 starts the AI flight at its first
				// waypoint.
				AI_tagets.currentWaypoint = 0;
				// Manual control is turned off here, before the end window is shown.
				moveairplane.manualControl = false;
				GUIEnd.withGUI = true;
				// Stops Update from re-aiming; the target shown below is waypoint 0 again after
				// the wrap.
				this.isdead = true;
			}
			this.target = (Transform)DirectionLookAtTarget.waypoints[DirectionLookAtTarget.currentWaypoint];
			this.target.renderer.enabled = true;
		}
	}
	
}
