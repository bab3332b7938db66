using System;
using UnityEngine;

[Serializable]
public class blobshadowfacedownairplane : MonoBehaviour
{
	public blobshadowfacedownairplane()
	{
	}

	public void Update()
	{
		// Faces the shadow straight down, turned to the plane's heading, and places it at the
		// plane's position.
		Quaternion identity = Quaternion.identity;
		identity.eulerAngles = new Vector3(90f, (float)moveairplane.rotationy, 0f);
		base.transform.rotation = identity;
		base.transform.position = new Vector3(moveairplane.positionx, moveairplane.positiony, moveairplane.positionz);
	}

}
