/*
 * Spawns SlipPrefab at the plane's position and rotation each time the space key is released.
 */
using System;
using UnityEngine;

[Serializable]
public class Game : MonoBehaviour
{
	public Transform plane;

	public GameObject SlipPrefab;

	// Update is called once per frame
	public void Update()
	{
		if (Input.GetKeyUp("space"))
		{
			UnityEngine.Object.Instantiate(this.SlipPrefab, this.plane.position, this.plane.rotation);
		}
	}
	
}
