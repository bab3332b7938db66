/*
 * Keeps this shadow facing straight down under the plane, copying moveairplane's position and
 * heading every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class blobshadowfacedownairplane : MonoBehaviour
{
	public void Update()
	{
		Quaternion rotation = Quaternion.identity;
		rotation.eulerAngles = new Vector3(90f, moveairplane.rotationy, 0f);
		base.transform.rotation = rotation;
		base.transform.position = new Vector3(moveairplane.positionx, moveairplane.positiony, moveairplane.positionz);
	}

}
