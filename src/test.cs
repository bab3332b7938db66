/*
 * Draws a circle with a LineRenderer once in Awake, stepping the angle by degreesPerSegment. Each
 * point lies radialScale from a centre offset by radialScale/2 on both axes. The cosine goes into
 * y and 0 into z, so the circle lies in the x/y plane.
 */
using System;
using UnityEngine;

[Serializable]
public class test : MonoBehaviour
{
	public int degreesPerSegment;

	public float radialScale;

	private float curAngle = 0f;

	private LineRenderer l_Renderer;

	public void Awake()
	{
		this.l_Renderer = (LineRenderer)base.GetComponent(typeof(LineRenderer));
		this.l_Renderer.SetVertexCount(360 / this.degreesPerSegment + 1);
		this.CreatePoints();
	}

	public void CreatePoints()
	{
		float x = 0f;
		float z = 0f;
		float y = 0f;
		// With degreesPerSegment 90, five points are written at 0, 90, 180, 270 and 360 degrees,
		// and the last one closes the circle.
		for (int i = 0; i < 360 / this.degreesPerSegment + 1; i++)
		{
			x = Mathf.Sin(this.curAngle * Mathf.Deg2Rad) * this.radialScale + this.radialScale / 2f;
			z = Mathf.Cos(this.curAngle * Mathf.Deg2Rad) * this.radialScale + this.radialScale / 2f;
			y = 0f;
			Debug.Log(new Vector3(x, z, y) * this.radialScale);
			this.l_Renderer.SetPosition(i, new Vector3(x, z, y));
			this.curAngle += this.degreesPerSegment;
		}
	}

	// Called every frame, if the MonoBehaviour is enabled.
	public void Update()
	{
	}

}
