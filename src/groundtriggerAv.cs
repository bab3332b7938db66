/*
 * Static flag that is set to 1 when the trigger enters an object named Terrain and cleared when it
 * leaves any collider.
 */
using System;
using UnityEngine;

[Serializable]
public class groundtriggerAv : MonoBehaviour
{
	public static int triggered = 0;

	public void OnTriggerEnter(Collider other)
	{
		if (other.name == "Terrain")
		{
			groundtriggerAv.triggered = 1;
		}
	}

	public void OnTriggerExit(Collider other)
	{
		groundtriggerAv.triggered = 0;
	}
	
}
