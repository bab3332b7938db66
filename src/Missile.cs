/*
 * Moves the missile forward at the plane's speed at launch plus 102 units per second. When it
 * enters a trigger, it pushes tagged buildings and replaces itself with SlipPrefab.
 */
using System;
using UnityEngine;

[Serializable]
public class Missile : MonoBehaviour
{
	public GameObject SlipPrefab;

	private float speeder = 0f;

	// Use this for initialization
	public void Start()
	{
		// Speed is read once, so later changes to the plane's speed do not affect a missile
		// already in flight.
		this.speeder = moveairplane.speed;
	}

	// Update is called once per frame
	public void Update()
	{
		base.transform.position = base.transform.position + base.transform.forward * (this.speeder + 102f) * Time.deltaTime;
	}

	public void OnTriggerEnter(Collider collider)
	{
		Debug.Log("OnCollisionEnter(Missile Trigger : Collision) " + collider.name);
		Debug.Log("OnCollisionEnter(Missile Trigger : Collision) " + collider.tag);
		if (collider.tag == "Pont" || collider.tag == "Temple")
		{
			// The force goes to the hit collider's grandparent, which needs a rigidbody and a
			// parent chain two levels deep.
			GameObject gameObject = collider.transform.parent.parent.gameObject;
			gameObject.rigidbody.AddForce(base.transform.forward * 500000f);
		}
		// Colliders named body are passed through, and the missile keeps flying.
		if (collider.name != "body")
		{
			UnityEngine.Object.Instantiate(this.SlipPrefab, base.transform.position, base.transform.rotation);
			UnityEngine.Object.Destroy(base.gameObject);
		}

	}
}
