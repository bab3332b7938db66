/*
 * Holds plane position, rotation, speed and lift values as public fields; its Update checks
 * gameover and does nothing else.
 */
using System;
using UnityEngine;

[Serializable]
public class PlaneControl : MonoBehaviour
{
	public static float airplaneangley = 0f;

	public int gameover = 0;

	public int rotationx = 0;

	public int rotationy = 0;

	public int rotationz = 0;

	public float positionx = 0f;

	public float positiony = 0f;

	public float positionz = 0f;

	public float speed = 0f;

	public float uplift = 0f;

	// Update is called once per frame
	public void Update()
	{
		if (this.gameover == 0)
		{
		}
	}
	
}
