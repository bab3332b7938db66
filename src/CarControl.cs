using System;
using UnityEngine;

[Serializable]
public class CarControl : MonoBehaviour
{
	/// <summary>
	/// Empty component with no fields or behaviour.
	/// </summary>
	public CarControl()
	{
	}
}
