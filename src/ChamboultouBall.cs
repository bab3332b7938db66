/*
 * Runs a slingshot ball from the mouse. While the ball is not launched, the sling follows the
 * cursor and the ball sits on the elastic. Holding the left button charges power, which also sets
 * the ball's scale, and releasing it launches the ball once. The space key stops the ball and
 * returns it to the sling. The launched flag gates each of these steps, and Start clears it again
 * after one second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ChamboultouBall : MonoBehaviour {
	private float power = 0f;

	/// <summary>
	/// The 0.1 step is used only once. As soon as power is below 0.2 the step becomes 0.01, so from
	/// zero power goes 0.1, 0.11, 0.12 and so on past 1. It then falls by 0.01 until it drops below
	/// 0.2, and climbs again.
	/// </summary>
	private float inc  =0.1f;

	private bool isMouseDown=false;


	public GameObject lancepierre;
	public GameObject lancepierreElastic;

	public void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0) && !launched){
			isMouseDown=true;
		}
		if(Input.GetKeyUp(KeyCode.Mouse0) && !launched){
			isMouseDown = false;
			Debug.Log(power);

			launched=true;

			// The force is power times 500. It is split by the sling's quaternion y component,
			// read as an angle in radians: at y = 0 all of it goes along z, and a positive y tips
			// part of it toward negative y.
			rigidbody.AddForce(0,Mathf.Sin(lancepierre.transform.rotation.y)*-1*power*500,Mathf.Cos(lancepierre.transform.rotation.y)*power*500);

			rigidbody.useGravity=true;
		}	

		if(Input.GetKeyUp("space")){
			power = 0;
			isMouseDown = false;
			Debug.Log(power);

			launched=false;

			// Velocity is zeroed and gravity turned off, so the ball hangs still until the next
			// Update snaps it back onto the elastic.
			rigidbody.velocity = new Vector3(0,0,0);
			rigidbody.freezeRotation =true;

			lancepierreElastic.rigidbody.velocity = new Vector3(0,0,0);
			Vector3 elasticX = lancepierreElastic.transform.localPosition;
			elasticX.x=0;
			lancepierreElastic.transform.localPosition=elasticX;
			Vector3 elasticY = lancepierreElastic.transform.localPosition;
			elasticY.y=0;
			lancepierreElastic.transform.localPosition=elasticY;
			Vector3 elasticZ = lancepierreElastic.transform.localPosition;
			elasticZ.z=0;
			lancepierreElastic.transform.localPosition=elasticZ;



			rigidbody.useGravity=false;
		}
		Debug.Log(launched);

		if(!launched){

		Vector3 slingPos = lancepierre.transform.position;
		// This maps the cursor to x from -2 at the left edge to 2 at the right. The tilt below
		// ranges about -0.35 to 0.35 from the bottom to the top of the screen.
		slingPos.x = 4* (Input.mousePosition.x-Screen.width/2) / Screen.width;
		lancepierre.transform.position = slingPos;

		Quaternion slingRot = lancepierre.transform.rotation;
		slingRot.y = 0.7f*(Input.mousePosition.y-Screen.height/2) / Screen.height;
		lancepierre.transform.rotation = slingRot;

		Vector3 ballX = transform.position;
		ballX.x = lancepierreElastic.transform.position.x;
		transform.position = ballX;
		Vector3 ballY = transform.position;
		ballY.y = lancepierreElastic.transform.position.y;
		transform.position = ballY;
		Vector3 ballZ = transform.position;
		// The ball is held 0.6 units in front of the elastic along world z.
		ballZ.z = lancepierreElastic.transform.position.z + 0.6f;
		transform.position = ballZ;

		Debug.Log((Input.mousePosition.y-Screen.height/2)/Screen.height);
		
		}

		if(isMouseDown){
			power = power + inc;
			if(power>1){
				inc=0.01f*-1;
			}
			if (power < 0.2f){
				inc = 0.01f;
			}

			transform.localScale = new Vector3(power,power,power);
		}

		
	}

	private bool launched=false;

	public IEnumerator Start () {
		yield return new WaitForSeconds(1);
		launched=false;
	}
}
