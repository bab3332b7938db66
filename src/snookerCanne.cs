/*
 * Slides the object along z with the mouse's height each frame, and pushes a collider named Sphere
 * along z by the mouse's last per-frame vertical movement.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class snookerCanne : MonoBehaviour {

	private bool doIt = false ;
	private float speed = 0 ;
	private float consigne = 0 ;
	private float oldconsigne = 0 ;

	public IEnumerator Start () {
		yield return new WaitForSeconds (1) ;
		doIt = true ;
	}

	public void Update () {
		 float mousePos = (( 0.7f * ((Input.mousePosition.y - Screen.height/2) / Screen.height)) * 5 -32); //total distance on the window in PUs
		 Vector3 position = transform.position;
		 position.z = mousePos;
		 transform.position = position;
		consigne = Input.mousePosition.y ;
		// If the mouse moves up 4 pixels, speed is -4, so the push is +120 on z.
		speed = oldconsigne-consigne ;
		oldconsigne = consigne ;
		}

	public void OnTriggerEnter (Collider other) {
		Debug.Log(other.name) ;
		if (other.name=="Sphere") {
			other.rigidbody.AddForce(0,0,speed *-1 *30);
		Debug.Log(speed) ;
		}
	}
}
