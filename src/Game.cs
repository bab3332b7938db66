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
		// One missile per key release, spawned at the plane's position and facing.
		if (Input.GetKeyUp("space"))
		{
			bool flag = true;
			UnityEngine.Object @object = UnityEngine.Object.Instantiate(this.SlipPrefab, new Vector3(this.plane.position.x, this.plane.position.y, this.plane.position.z), this.plane.rotation);
		}
	}
	
}
