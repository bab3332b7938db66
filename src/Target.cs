/*
 * A checkpoint that spins at 35 degrees per second and sends checkTarget to nav when an object
 * tagged Airplane enters its trigger. DontRequireReceiver means no error is raised if nav has no
 * receiver.
 */
using System;
using UnityEngine;

[Serializable]
public class Target : MonoBehaviour
{
	public GameObject nav;

	public void OnTriggerEnter(Collider other)
	{
		Debug.Log("TARGET >>>>>>>>>>>> OnTriggerEnter  " + other.name + " tag " + other.tag);
		if (other.tag == "Airplane")
		{
			this.nav.SendMessage("checkTarget", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Update()
	{
		base.transform.Rotate(0f, 35f * Time.deltaTime, 0f);
	}
}
