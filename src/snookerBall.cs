/*
 * Slows the ball by scaling its velocity by 0.995 each frame. At 60 frames per second about 26% of
 * the speed is lost each second.
 */
using UnityEngine;

[System.Serializable]
public class snookerBall : MonoBehaviour{

	public void Update(){
		Vector3 velocityX = rigidbody.velocity;
		velocityX.x = rigidbody.velocity.x * 0.995f;
		rigidbody.velocity = velocityX;
		Vector3 velocityY = rigidbody.velocity;
		velocityY.y = rigidbody.velocity.y * 0.995f;
		rigidbody.velocity = velocityY;
		Vector3 velocityZ = rigidbody.velocity;
		velocityZ.z = rigidbody.velocity.z * 0.995f;
		rigidbody.velocity = velocityZ;
	}
}
