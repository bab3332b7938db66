/*
 * Draws the in-game overlay while withGUI is set. Two corner buttons toggle a controls window and
 * fullscreen. A dashboard texture with the timer sits at the bottom left. The controls window
 * shows while ok is true and closes with its own button.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIStart : MonoBehaviour
{
	/// <summary>
	/// True while the controls window is open; both buttons below write to it.
	/// </summary>
	private bool ok = false;

	public Texture2D texture1;

	public Texture2D texture2;

	public GUIStyle st;

	public GUIStyle st2;

	public GUIStyle st3;

	public Texture2D texture_window;

	public Texture2D texture_btrestart;

	public Texture2D texture_title_controls;

	public Texture2D texture_interface;

	public static bool withGUI = true;

	// Renders the Graphical User Interface
	public void OnGUI()
	{
		if (GUIStart.withGUI)
		{
			if (this.ok)
			{
				GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200f, 300f), this.texture_window);
				GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 205, 300f, 200f), this.texture_title_controls);
				GUI.Label(new Rect(Mathf.Round(Screen.width / 2 - 90), Mathf.Round(Screen.height / 2 - 100), 180f, 200f), "Movement : Arrows\nMore Power : V\nLess Power : C\n Shoot : Space\n Restart Mission : R", this.st);
				if (GUI.Button(new Rect(Mathf.Round(Screen.width / 2 - 61), Mathf.Round(Screen.height / 2 - 105) + 200 + 10, 112f, 54f), this.texture_btrestart, this.st))
				{
					this.ok = false;
				}
			}
			// Drawn after the window on every pass, so this button toggles ok whether or not the
			// window is open.
			if (GUI.Button(new Rect(4f, 4f, 32f, 32f), this.texture2))
			{
				this.ok = !this.ok;
			}
			if (GUI.Button(new Rect(4f, 40f, 32f, 32f), this.texture1))
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
			GUI.Label(new Rect(0f, Screen.height - 141, 120f, 144f), this.texture_interface);
			// The timer is drawn twice one pixel apart, first with st3 and then with st2, so the
			// second copy lies over the first like a shadow.
			GUI.Label(new Rect(30f, Screen.height - 45 - 81 + 2, 200f, 300f), moveairplane.timer, this.st3);
			GUI.Label(new Rect(29f, Screen.height - 45 - 80 + 2, 200f, 300f), moveairplane.timer, this.st2);
		}
	}

}
