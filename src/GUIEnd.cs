/*
 * Draws the end-of-mission window while the static withGUI flag is set. It shows a background and
 * a title, then the recorded score when moveairplane.gameover is 0 or a failure text otherwise. A
 * button reloads gameScene.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIEnd : MonoBehaviour
{
	public GUIStyle st;

	public Texture2D texture_window;

	public Texture2D texture_btrestart;

	public Texture2D texture_title;

	/// <summary>
	/// Static flag that DirectionLookAtTarget sets when the course is finished.
	/// </summary>
	public static bool withGUI = true;

	// Renders the Graphical User Interface
	public void OnGUI()
	{
		if (GUIEnd.withGUI)
		{
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 200f, 300f), this.texture_window);
			GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 205, 300f, 200f), this.texture_title);
			if (moveairplane.gameover == 0)
			{
				GUI.Label(new Rect(Mathf.Round(Screen.width / 2 - 90), Mathf.Round(Screen.height / 2 - 100), 180f, 200f), "YEAH you've done it!\n Mission accomplished!\nTIME : " + userDatas.score, this.st);
			}
			else
			{
				GUI.Label(new Rect(Mathf.Round(Screen.width / 2 - 90), Mathf.Round(Screen.height / 2 - 100), 180f, 200f), "Mission failed!\n", this.st);
			}
			if (GUI.Button(new Rect(Mathf.Round(Screen.width / 2 - 61), Mathf.Round(Screen.height / 2 - 105) + 200 + 10, 112f, 54f), this.texture_btrestart, this.st))
			{
				Application.LoadLevel("gameScene");
			}
		}
	}

}
