/*
 * Draws the start-screen overlay. Until ok is set, it shows a controls-and-mission button that
 * dismisses it and a Restart button that loads gameScene. Toggle and fullscreen buttons and the
 * timer and speed readouts are drawn alongside.
 */
using System;
using UnityEngine;

[Serializable]
public class StartScene_GUIStart : MonoBehaviour
{
	private bool ok = false;

	public Texture2D texture1;

	public Texture2D texture2;

	public GUIStyle st;

	public static bool withGUI = true;

	// Renders the Graphical User Interface
	public void OnGUI()
	{
		// Checked before withGUI and on every OnGUI pass, so a space press sets ok even when the
		// overlay is hidden.
		if (Input.GetKeyDown("space"))
		{
			this.ok = true;
		}
		if (StartScene_GUIStart.withGUI)
		{
			if (GUI.Button(new Rect(4f, 4f, 32f, 32f), this.texture2))
			{
				this.ok = !this.ok;
			}
			if (GUI.Button(new Rect(4f, 40f, 32f, 32f), this.texture1))
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
			GUI.Label(new Rect(4f, 80f, 200f, 300f), moveairplane.timer);
			GUI.Label(new Rect(4f, 100f, 200f, 300f), string.Empty + moveairplane.speed);
			if (!this.ok)
			{
				if (GUI.Button(new Rect(Mathf.Round(Screen.width / 2 - 90), Mathf.Round(Screen.height / 2 - 100), 180f, 200f), "\n- - - - - - -  Controls - - - - - - - \nMovement : Arrows\nMore Power : V\nLess Power : C\n Shoot : Space\n Restart Mission : R\n\n- - - - - - -  Mission  - - - - - - -\nCollect all targets.\nDestruct buildings if needed.\n\nOK"))
				{
					this.ok = true;
				}
				if (GUI.Button(new Rect(Mathf.Round(Screen.width / 2 - 90), Mathf.Round(Screen.height / 2 - 100) + 200 + 10, 180f, 200f), "Restart"))
				{
					Application.LoadLevel("gameScene");
				}
			}
		}
	}
	
}
