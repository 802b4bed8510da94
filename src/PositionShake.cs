/*
 * Moves this transform as a damped spring toward its parent on each managed fixed step;
 * AddShakeWorld kicks its velocity.
 */
using UnityEngine;

public class PositionShake : ManagedFixedUpdateObject
{
	protected override void Start()
	{
		this.mainCam = base.transform.root.GetComponentInChildren<Camera>();
		base.Start();
	}

	public override void ManagedFixedUpdate()
	{
		Vector3 offset = base.transform.parent.position - base.transform.position;
		this.velocity += offset * this.spring;
		this.velocity *= this.friction;
		base.transform.position += this.velocity * 0.1f;
		// Friction eases back toward 0.7.
		this.friction = Mathf.Lerp(this.friction, 0.7f, Time.fixedDeltaTime * 1f);
	}

	public void AddShakeWorld(Vector3 shake, float newFriction, Vector3 position)
	{
		if (!this.mainCam)
		{
			return;
		}
		// A new friction is taken only if it is farther from 0.7 than the current one.
		if (Mathf.Abs(newFriction - 0.7f) > Mathf.Abs(this.friction - 0.7f))
		{
			this.friction = newFriction;
		}
		float multiplier = 1f;
		if (position != Vector3.zero)
		{
			multiplier = this.GetMultiplier(position, 15f);
		}
		this.velocity += shake * multiplier;
	}

	private float GetMultiplier(Vector3 pos, float max)
	{
		// Example: a point 6 units from the camera gives (15 - 6) / 15 = 0.6; beyond 13.5 units
		// the floor of 0.1 applies.
		return Mathf.Clamp((max - Vector3.Distance(pos, this.mainCam.transform.position)) / max, 0.1f, 1f);
	}

	private Camera mainCam;

	public Vector3 velocity = Vector3.zero;

	public float friction = 0.9f;

	public float spring = 10f;
}
