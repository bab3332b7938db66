using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class DirectionLookAtTarget : MonoBehaviour
{
	public Transform target;

	/// <summary>
	/// Static, so it survives a scene reload unless reset; the final target reset sets it back to
	/// 0.
	/// </summary>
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
		Array componentsInChildren = (Array)(System.Array)this.targets.GetComponentsInChildren(typeof(Transform));
		DirectionLookAtTarget.waypoints = new Array();
		Transform transform;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(componentsInChildren);
		while (enumerator.MoveNext())
		{
			transform = (Transform)RuntimeServices.Coerce(enumerator.Current, typeof(Transform));
			// Skip the container's own transform, which GetComponentsInChildren also returns.
			if (transform != this.targets.transform)
			{
				DirectionLookAtTarget.waypoints[DirectionLookAtTarget.waypoints.length] = transform;
				UnityRuntimeServices.Update(enumerator, transform);
				transform.renderer.enabled = false;
				UnityRuntimeServices.Update(enumerator, transform);
			}
		}
		// Only the current target is shown; all others were hidden above. Requires at least one
		// child marker.
		this.target = (Transform)RuntimeServices.Coerce(DirectionLookAtTarget.waypoints[DirectionLookAtTarget.currentWaypoint], typeof(Transform));
		this.target.renderer.enabled = true;
		Debug.Log("Starter");
		RenderSettings.fogColor = Color.grey;
		RenderSettings.fogDensity = 0.002f;
		RenderSettings.fog = true;
	}

	/// <summary>
	/// Called by Target through SendMessage when the airplane enters a marker trigger.
	/// </summary>
	public void checkTarget()
	{
		DirectionLookAtTarget directionLookAtTarget = this;
		Debug.Log("Check Target ");
		directionLookAtTarget.NavigateTowardsWaypoint();
	}

	// Update is called once per frame
	public void Update()
	{
		if (this.isdead)
		{
			return;
		}
		if (!(bool)this.target)
		{
			return;
		}
		base.transform.LookAt(this.target);
		float width = Screen.width;
		// Places this object sideways in proportion to screen width, e.g. 0.5 on a 600-pixel-wide
		// screen.
		width = width / 1200f;
		float x;
		Vector3 localPosition = base.transform.localPosition;
		Vector3 vector = base.transform.localPosition = new Vector3(x = width, localPosition.y, localPosition.z);
	}

	public void NavigateTowardsWaypoint()
	{
		Vector3 vector = base.transform.InverseTransformPoint(new Vector3(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(DirectionLookAtTarget.waypoints[DirectionLookAtTarget.currentWaypoint], "position"), "x")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(DirectionLookAtTarget.waypoints[DirectionLookAtTarget.currentWaypoint], "position"), "y")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(DirectionLookAtTarget.waypoints[DirectionLookAtTarget.currentWaypoint], "position"), "z"))));
		Debug.Log(vector.magnitude);
		// A marker counts as reached within 350 units, measured from this object, not from the
		// plane.
		if (vector.magnitude < 350f)
		{
			object @object = RuntimeServices.GetProperty(DirectionLookAtTarget.waypoints[DirectionLookAtTarget.currentWaypoint], "audio");
			UnityRuntimeServices.Invoke(@object, "Play", new object[0], typeof(MonoBehaviour));
			this.target.renderer.enabled = false;
			DirectionLookAtTarget.currentWaypoint++;
			// Past the last marker: record the time as score, level the plane, start the AI path
			// at index 0, hand control away from the player and show the end screen.
			if (!(DirectionLookAtTarget.currentWaypoint < DirectionLookAtTarget.waypoints.length))
			{
				base.audio.Play();
				DirectionLookAtTarget.currentWaypoint = 0;
				userDatas.score = moveairplane.timer;
				float x = 0f;
				Quaternion rotation = this.plane.transform.rotation;
				Quaternion quaternion = this.plane.transform.rotation = new Quaternion(x, rotation.y, rotation.z, rotation.w);
				this.plane.gameObject.SendMessage("raz_for_ai");
				AI_tagets.currentWaypoint = 0;
				moveairplane.manualControl = false;
				GUIEnd.withGUI = true;
				// Stops Update from aiming at targets after the mission ends.
				this.isdead = true;
			}
			this.target = (Transform)RuntimeServices.Coerce(DirectionLookAtTarget.waypoints[DirectionLookAtTarget.currentWaypoint], typeof(Transform));
			this.target.renderer.enabled = true;
		}
	}
	
}
