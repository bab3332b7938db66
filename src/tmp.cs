/*
 * Runs a simplified flight model with the same bank-to-yaw and levelling rules as the airplane
 * controller. It has a fixed forward speed of 80 units per second and no terrain or crash
 * handling. Each Update publishes the rotation and position, reads input, applies pitch, yaw and
 * roll, and then eases the plane back toward level.
 */
using UnityEngine;

[System.Serializable]
public class tmp : MonoBehaviour{

	// Variables declaration
	public static int rotationx=0;
	/// <summary>
	/// rotationx, rotationy, rotationz and positiony are static and shared. positionx and positionz
	/// belong to each instance.
	/// </summary>
	public static float rotationy=0f;
	public static float rotationz=0f;
	public float positionx=0f;
	public static float positiony=0f;
	public float positionz=0f;
	public float rightleftsoft=0f;
	public float rightleftsoftabs=0f;
	public float diveblocker=0f;


	public void Update () {
		// -------- Common variables
		rotationx=(int)transform.eulerAngles.x;
		rotationy=transform.eulerAngles.y;
		rotationz=transform.eulerAngles.z;
		
		positionx=transform.position.x;
		positiony=transform.position.y;
		positionz=transform.position.z;

		float axisValueHorizontal=Input.GetAxisRaw("Horizontal");
		float axisValueVertical=Input.GetAxisRaw("Vertical")*Time.deltaTime*30;
		

		// Pitch input is multiplied by deltaTime twice. Example: at a deltaTime of 0.02, full
		// input gives 1 × 0.02 × 30 × 0.02 × 80 = 0.96 degrees per frame.
		transform.Rotate(axisValueVertical * Time.deltaTime*80,0,0);



		if(axisValueHorizontal <=0 &&(rotationz > 0 && rotationz<90)){
				// Example: rotationz 30 gives -0.66, and 330 gives 0.66. The value carries over
				// when neither case matches.
				rightleftsoft=rotationz * 2.2f / 100 *-1;
		}
		if(axisValueHorizontal >=0 && (rotationz > 270)){
			rightleftsoft = 7.92f - rotationz * 2.2f / 100;
		}
		if(rightleftsoft>1){
			rightleftsoft=1;
		}
	
		if(rightleftsoft<-1){
			rightleftsoft=-1;
		}

		if(rightleftsoft>0.01f*-1 && rightleftsoft<0.01f){
			rightleftsoft=0;
		}

		rightleftsoftabs=Mathf.Abs(rightleftsoft);


		transform.Rotate(0,Time.deltaTime *100* rightleftsoft,0,Space.World);

		transform.Rotate(0,0,Time.deltaTime*100*(1 - rightleftsoftabs - diveblocker )* axisValueHorizontal * (1*-1));

		// On smart plane.
		if(rotationx<90){
			// This is used by the roll on the next frame, and is at most 0.445.
			diveblocker = rotationx/200f;
		}else{
			diveblocker = 0;
		}

		float forward=80*Time.deltaTime;

		transform.Translate(0,0,forward,Space.Self);





		if(axisValueVertical==0 ){
			if(rotationx>0 && rotationx < 180){
				// With no pitch input the nose turns back toward level at a fixed 50 degrees per
				// second.
				transform.Rotate(Time.deltaTime* -50,0,0);
			}
			if(rotationx>0 && rotationx > 180){
				transform.Rotate(Time.deltaTime* 50,0,0);
			}
		}

		
		if(rotationz < 180 && axisValueHorizontal >0){
			transform.Rotate(0,0,rightleftsoft * Time.deltaTime *80);
		}

		if(rotationz > 180 && axisValueHorizontal<0){
			transform.Rotate(0,0,rightleftsoft * Time.deltaTime *80);
		}

		if(axisValueHorizontal==0){
			if(rotationz<135){
				// This rolls back toward level at 100 times the yaw magnitude per second, more
				// than three times the airplane controller's rate.
				transform.Rotate(0,0,rightleftsoftabs*Time.deltaTime*-100);
			}
			if(rotationz>225){
				transform.Rotate(0,0,rightleftsoftabs*Time.deltaTime*100);
			}
		
		}





	}



}
