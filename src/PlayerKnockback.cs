/*
 * Spreads a knockback force over every rigidbody the RigidbodyHolder lists, as acceleration, so
 * body mass does not reduce it.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerKnockback : MonoBehaviour
{
	private void Start()
	{
		allRigs = base.GetComponent<RigidbodyHolder>();
		standing = base.GetComponent<StandingDataHandler>();
		weapons = base.GetComponent<WeaponHandler>();
		m_rigidbodies = allRigs.AllRigs;
	}

	private void Update()
	{
	}

	public void AddForce(Vector3 force, Rigidbody rig)
	{
		// Example: a force of magnitude 300 is cut to 30, and each body then gets 30 × 20 = 600
		// acceleration.
		if (force.magnitude > 200f)
		{
			force *= 0.1f;
		}
		for (int i = 0; i < m_rigidbodies.Count; i++)
		{
			Rigidbody rigidbody = m_rigidbodies[i];
			float multiplier = 1f;
			if (rig == rigidbody)
			{
				multiplier *= 1f;
			}
			rigidbody.AddForce(force * multiplier * 20f, ForceMode.Acceleration);
		}
	}

	private RigidbodyHolder allRigs;

	private StandingDataHandler standing;

	private WeaponHandler weapons;

	private List<Rigidbody> m_rigidbodies;
}
