/*
 * Shows the mission window over the game until it is dismissed. Awake keeps the object alive
 * across scene loads. OnGUI draws the window while withGUI is true. The space key or the OK button
 * sets ok, and after that the window never draws again for as long as the object lives.
 */
using UnityEngine;

[System.Serializable]
public class userDatas : MonoBehaviour{

	public Texture2D texture1;
	public Texture2D texture2;
	public Texture2D texture_window;
	public Texture2D texture_bg;
	public Texture2D texture_title;

	public Texture2D texture_btok;
	public Texture2D texture_btrestart;

	public static bool withGUI=true;
	public static string score = "";

	public GUIStyle st;

	private bool ok=false;


	// Don't erase anything from the previous game
	public void Awake(){
		// Without this, reloading gameScene would destroy the object and the window would
		// reappear.
		DontDestroyOnLoad(this);
	}

	public void OnGUI(){
		if (Input.GetKeyDown ("space")){
			ok=true;
		}

			if(withGUI){

				if(ok){
					return;
				}

				GUI.Label (new Rect (Screen.width/2-100,Screen.height/2-100,200,300),texture_window);

				GUI.Label (new Rect (Screen.width/2-150,Screen.height/2-205,300,200),texture_title);

				GUI.Label (new Rect( Mathf.Round(Screen.width/2-80),Mathf.Round(Screen.height/2-100) , 160, 200),"- - - -  Mission  - - - -\nFind all the targets in the shortest time.\nDestroy buildings if necessary.",st);

				if (GUI.Button (new Rect(Mathf.Round(Screen.width/2-61),Mathf.Round(Screen.height/2-105)+200 + 10 , 112, 54) , texture_btok , st)) {
					// The OK button reloads the game scene and then sets ok, which hides the
					// window.
					Application.LoadLevel("gameScene");
					ok=true;
				}
			}
 

	}
}
