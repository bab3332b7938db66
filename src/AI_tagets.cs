using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class AI_tagets : MonoBehaviour
{
	public Transform plane;

	private Transform AI_target;

	/// <summary>
	/// 1000 marks the idle state: the AI path is inactive until another script sets this to a real
	/// index.
	/// </summary>
	public static int currentWaypoint = 1000;

	private Array AI_waypoints;

	// Use this for initialization
	public void Start()
	{
		AI_tagets.currentWaypoint = 1000;
		Vector3 position = base.transform.position;
		float y;
		// Applied once at start; Update overrides the height every frame afterwards.
		Vector3 vector = base.transform.position = new Vector3(position.x, y = 632.425f, position.z);
		Array componentsInChildren = (Array)(System.Array)base.GetComponentsInChildren(typeof(Transform));
		this.AI_waypoints = new Array();
		Transform transform;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(componentsInChildren);
		while (enumerator.MoveNext())
		{
			transform = (Transform)RuntimeServices.Coerce(enumerator.Current, typeof(Transform));
			// GetComponentsInChildren includes this object's own transform, which is not a
			// waypoint.
			if (transform != base.transform)
			{
				this.AI_waypoints[this.AI_waypoints.length] = transform;
				UnityRuntimeServices.Update(enumerator, transform);
				transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
				UnityRuntimeServices.Update(enumerator, transform);
				transform.renderer.enabled = false;
				UnityRuntimeServices.Update(enumerator, transform);
			}
		}
	}

	// Update is called once per frame
	public void Update()
	{
		AI_tagets aI_tagets = this;
		// While idle the path container is lifted out of the way; once active it is lowered and
		// the plane steers toward the current waypoint.
		if (AI_tagets.currentWaypoint == 1000)
		{
			float x = 1032.425f;
			Vector3 position = base.transform.position;
			float y;
			Vector3 vector = base.transform.position = new Vector3(position.x, y = x, position.z);
		}
		else
		{
			float x2 = 32.42499f;
			Vector3 position2 = base.transform.position;
			float y2;
			Vector3 vector2 = base.transform.position = new Vector3(position2.x, y2 = x2, position2.z);
			// Index must be below the waypoint count, otherwise the lookup fails.
			this.AI_target = (Transform)RuntimeServices.Coerce(this.AI_waypoints[AI_tagets.currentWaypoint], typeof(Transform));
			aI_tagets.NavigateTowardsWaypoint();
		}
	}

	public void NavigateTowardsWaypoint()
	{
		// Waypoint position in the plane's local space: x gives the sideways offset, y the height
		// offset.
		Vector3 vector = this.plane.transform.InverseTransformPoint(new Vector3(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.AI_waypoints[AI_tagets.currentWaypoint], "position"), "x")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.AI_waypoints[AI_tagets.currentWaypoint], "position"), "y")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.AI_waypoints[AI_tagets.currentWaypoint], "position"), "z"))));
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("magnitude ", vector.magnitude), " x "), vector.x));
		// Within 3 units the waypoint counts as reached; the index wraps to 0 after the last, so
		// the AI loops forever.
		if (vector.magnitude < 3f)
		{
			this.AI_target.renderer.enabled = false;
			AI_tagets.currentWaypoint++;
			if (!(AI_tagets.currentWaypoint < this.AI_waypoints.length))
			{
				AI_tagets.currentWaypoint = 0;
			}
			this.AI_target = (Transform)RuntimeServices.Coerce(this.AI_waypoints[AI_tagets.currentWaypoint], typeof(Transform));
		}
		moveairplane.speed = 55f;
		// Yaw and opposite roll both scale with the sideways offset, so a target far to the side
		// turns the plane faster and banks it harder.
		this.plane.transform.Rotate(0f, Time.deltaTime * vector.x, 0f, Space.World);
		this.plane.transform.Rotate(0f, 0f, Time.deltaTime * vector.x * 1f * -1f);
		moveairplane.axisValueVertical = vector.y * -1f / 10f;
	}

}
