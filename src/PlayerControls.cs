/*
 * Turns this object from mouse movement on each physics step. Horizontal movement accumulates into
 * a yaw held between -19 and 19 degrees, while roll and pitch ease toward targets proportional to
 * the current input, and the object's rotation is then blended toward the result.
 */
using UnityEngine;
using System;

[Serializable]
#pragma warning disable 168, 219, 414
public partial class PlayerControls : MonoBehaviour
{
	public float turnSpeed = 2f;

	public float maxTurnLean = 50f;

	public float maxTilt = 50f;

	public float sensitivity = 2f;

	private float normalizedSpeed = 0.2f;

	public float forwardForce;

	public Transform guiSpeedElement;

	private Vector3 euler = Vector3.zero;

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
		Vector2 vector = default(Vector2);
		vector.x = -Input.GetAxis("Mouse X");
		vector.y = -Input.GetAxis("Mouse Y");
		euler.y += vector.x * turnSpeed;
		if (!(euler.y <= 19))
		{
			euler.y = 19;
		}
		if (!(euler.y >= -19))
		{
			euler.y = -19;
		}
		euler.z = Mathf.Lerp(euler.z, -vector.x * maxTurnLean, normalizedSpeed);
		euler.x = Mathf.Lerp(euler.x, vector.y * maxTilt, normalizedSpeed);
		// With no input, each step maps pitch x to 0.844x - 2.58, so it settles near -16.5
		// degrees.
		euler.x *= 1.055f;
		euler.x -= 2.58f;
		Quaternion b = Quaternion.Euler(euler);
		// Quaternion.Lerp clamps its factor to 1, so a sensitivity of 2 sets the target rotation
		// at once.
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, b, sensitivity);
	}
	public virtual void Main()
	{
	}
}
#pragma warning restore 168, 219, 414
