using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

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
		Ball ball = this;
		this.l_Renderer = (LineRenderer)base.GetComponent(typeof(LineRenderer));
		// The vertex count must match the loop bound in CreatePoints, or SetPosition writes past
		// the end; degreesPerSegment of zero throws on division. With 10 degrees per segment there
		// are 37 points.
		this.l_Renderer.SetVertexCount(360 / this.degreesPerSegment + 1);
		ball.CreatePoints();
	}

	public void CreatePoints()
	{
		float x = 0f;
		float z = 0f;
		float y = 0f;
		Debug.Log(RuntimeServices.op_Addition("###", base.transform.position.x));
		this.curAngle = 0f;
		// Points step outward along the heading angleH while height follows a sine of half the
		// swept angle, so 360 degrees traces one arch that rises and returns to the start height.
		for (int i = 0; i < 360 / this.degreesPerSegment + 1; i++)
		{
			x = Mathf.Sin(this.angleH * 0.0174532924f) * (float)i * this.power / 40f + base.transform.position.x;
			z = Mathf.Cos(this.angleH * 0.0174532924f) * (float)i * this.power / 40f + base.transform.position.z;
			// At curAngle 180 the sine of 90 degrees is 1, so the peak sits power units above the
			// object.
			y = Mathf.Sin(this.curAngle / 2f * 0.0174532924f) * this.power + base.transform.position.y;
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(base.transform.position.x, " ; "), base.transform.position.y), " ; "), base.transform.position.z));
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(x, " ; "), y), " ; "), z));
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(i, " ; "), (float)((double)this.curAngle / 2.0)));
			this.l_Renderer.SetPosition(i, new Vector3(x, y, z));
			this.curAngle += (float)this.degreesPerSegment;
		}
	}

	// Called every frame, if the MonoBehaviour is enabled.
	public void Update()
	{
		// Once any collision has happened, each frame keeps 99% of every velocity component, so
		// the body slows down gradually rather than stopping.
		if (this.hitTheGround)
		{
			float num = this.rigidbody.velocity.x * 0.99f;
			Vector3 velocity = base.rigidbody.velocity;
			float x;
			Vector3 vector = this.rigidbody.velocity = new Vector3(x = num, velocity.y, velocity.z);
			float num2 = this.rigidbody.velocity.y * 0.99f;
			Vector3 velocity2 = base.rigidbody.velocity;
			float y;
			Vector3 vector2 = this.rigidbody.velocity = new Vector3(velocity2.x, y = num2, velocity2.z);
			float num3 = this.rigidbody.velocity.z * 0.99f;
			Vector3 velocity3 = base.rigidbody.velocity;
			float z;
			Vector3 vector3 = this.rigidbody.velocity = new Vector3(velocity3.x, velocity3.y, z = num3);
		}
	}

	// Called when this collider/rigidbody has begun touching another rigidbody/collider.
	public void OnCollisionEnter(Collision collision)
	{
		Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", "OnCollisionEnter(collision : Collision) ", RuntimeServices.GetProperty(collision.collider, "name")));
		// Any collision counts, not only the ground; the flag is never cleared.
		this.hitTheGround = true;
	}
	
}
