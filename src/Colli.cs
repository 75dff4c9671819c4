/*
 * Plays this object's audio on a collision, then ignores further collisions for 50 physics steps
 * while FixedUpdate counts couu down.
 */
using UnityEngine;
using System;

[Serializable]
#pragma warning disable 168, 219, 414
public partial class Colli : MonoBehaviour
{
	private int couu;

	public virtual void FixedUpdate()
	{
		if (couu > 0)
		{
			couu--;
		}
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (couu == 0)
		{
			this.audio.Play();
			couu = 50;
		}
	}
	public virtual void Main()
	{
	}
}
#pragma warning restore 168, 219, 414
