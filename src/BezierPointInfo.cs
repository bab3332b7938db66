/*
 * Serializable holder for three points: a start, an intermediate control point and an end.
 */
using System;
using UnityEngine;

[Serializable]
public class BezierPointInfo
{
	public Vector3 starting;

	public Vector3 intermediate;

	public Vector3 end;
}
