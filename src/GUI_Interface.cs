using System;
using UnityEngine;

[Serializable]
public class GUI_Interface : MonoBehaviour
{
	public Texture2D texture;

	public Transform aiguille;

	// Renders the Graphical User Interface
	public void OnGUI()
	{
		GUI.Label(new Rect(0f, Screen.height - 140, 120f, 144f), this.texture);
		// Fixed x of 103 for the needle; its y follows the screen height so it stays 50 units from
		// the top value.
		Vector3 position = this.aiguille.position;
		this.aiguille.position = new Vector3(53 + 50, position.y, position.z);
		Vector3 position2 = this.aiguille.position;
		this.aiguille.position = new Vector3(position2.x, Screen.height - 50, position2.z);
	}

	// Sent by moveairplane each frame: turns the needle to the angle on the dial, clockwise as it grows.
	public void setAngle(float angle)
	{
		this.aiguille.eulerAngles = new Vector3(0f, 0f, -angle);
	}
	
}
