/*
 * Draws a preview arc with a LineRenderer from this object's position, and damps the rigidbody
 * once the object has touched anything. The arc is built once in Awake. Its horizontal distance
 * grows with the point index along heading angleH, and its height follows a sine of half the
 * running angle, scaled by power. After the first collision, Update shrinks each velocity
 * component every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Ball : MonoBehaviour
{
	private string status = "start";

	private bool hitTheGround = false;

	private float power = 0.1f;

	private float angleH = 5f;

	private float angleV = 45f;

	private int powerX = 0;

	private int powerY = 0;

	private int powerZ = 0;

	public int spinX = 0;

	public int spinY = 0;

	public int spinZ = 0;

	public int degreesPerSegment;

	public float radialScale;

	private float curAngle = 0f;

	private LineRenderer l_Renderer;

	public void Awake()
	{
		this.l_Renderer = (LineRenderer)base.GetComponent(typeof(LineRenderer));
		// One vertex per segment plus a closing one, so degreesPerSegment 10 gives 37 vertices;
		// degreesPerSegment must be nonzero for this integer division.
		this.l_Renderer.SetVertexCount(360 / this.degreesPerSegment + 1);
		this.CreatePoints();
	}

	public void CreatePoints()
	{
		float x = 0f;
		float z = 0f;
		float y = 0f;
		Debug.Log("###" + base.transform.position.x);
		this.curAngle = 0f;
		for (int i = 0; i < 360 / this.degreesPerSegment + 1; i++)
		{
			// Each index step moves power/40 along the heading: with power 0.1 and 37 points, the
			// arc spans 0.09 units.
			x = Mathf.Sin(this.angleH * Mathf.Deg2Rad) * i * this.power / 40f + base.transform.position.x;
			z = Mathf.Cos(this.angleH * Mathf.Deg2Rad) * i * this.power / 40f + base.transform.position.z;
			// Half the running angle goes from 0 to 180 degrees, so the height rises to power at
			// the middle point and returns to the start height at the last.
			y = Mathf.Sin(this.curAngle / 2f * Mathf.Deg2Rad) * this.power + base.transform.position.y;
			Debug.Log(base.transform.position.x + " ; " + base.transform.position.y + " ; " + base.transform.position.z);
			Debug.Log(x + " ; " + y + " ; " + z);
			Debug.Log(i + " ; " + this.curAngle / 2f);
			this.l_Renderer.SetPosition(i, new Vector3(x, y, z));
			this.curAngle += this.degreesPerSegment;
		}
	}

	// Called every frame, if the MonoBehaviour is enabled.
	public void Update()
	{
		// Each frame scales all three velocity components by 0.99, so about 37% remains after 100
		// frames.
		if (this.hitTheGround)
		{
			Vector3 velocity = base.rigidbody.velocity;
			this.rigidbody.velocity = new Vector3(velocity.x * 0.99f, velocity.y, velocity.z);
			Vector3 velocity2 = base.rigidbody.velocity;
			this.rigidbody.velocity = new Vector3(velocity2.x, velocity2.y * 0.99f, velocity2.z);
			Vector3 velocity3 = base.rigidbody.velocity;
			this.rigidbody.velocity = new Vector3(velocity3.x, velocity3.y, velocity3.z * 0.99f);
		}
	}

	// Called when this collider/rigidbody has begun touching another rigidbody/collider.
	public void OnCollisionEnter(Collision collision)
	{
		Debug.Log("OnCollisionEnter(collision : Collision) " + collision.collider.name);
		// The flag is set on contact with any collider and is not cleared anywhere in this class.
		this.hitTheGround = true;
	}
	
}
