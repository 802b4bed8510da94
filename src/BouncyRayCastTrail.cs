/*
 * Tests a projectile for collisions along the segment it travelled since the previous LateUpdate.
 * A sphere cast of radius 0.4 along that segment passes hits to ProjectileHit. If none qualifies,
 * a thin raycast looks for a static surface, reflects the MoveTransform velocity off it and spends
 * one bounce. lastPosition is updated at the end, so the next frame tests only the new stretch.
 */
using UnityEngine;

public class BouncyRayCastTrail : MonoBehaviour
{
	private void Start()
	{
		this.hit = base.GetComponent<ProjectileHit>();
		this.spawnerHolder = base.GetComponent<SpawnerHolder>();
		this.lastPosition = base.transform.position;
		this.moveTrans = base.GetComponent<MoveTransform>();
		this.sfx = base.GetComponent<BulletHitSfx>();
	}

	private void LateUpdate()
	{
		Vector3 path = base.transform.position - this.lastPosition;
		Ray ray = new Ray(this.lastPosition, path);
		RaycastHit[] hits = Physics.SphereCastAll(ray, 0.4f, Vector3.Distance(base.transform.position, this.lastPosition), this.mask);
		// RaycastAll and SphereCastAll do not return hits in distance order, so they are sorted to
		// make the nearest match win.
		System.Array.Sort(hits, (RaycastHit a, RaycastHit b) => a.distance.CompareTo(b.distance));
		for (int i = 0; i < hits.Length; i++)
		{
			// Hits a rigidbody, or any collider once bounces run out, ignoring colliders under the
			// spawner's root. The nearest match ends the frame.
			if (hits[i].collider && (hits[i].rigidbody || this.bouncesAllowed <= 0) && (!this.spawnerHolder || !this.spawnerHolder.spawner || this.spawnerHolder.spawner != hits[i].transform.root))
			{
				this.hit.Hit(hits[i]);
				return;
			}
		}
		hits = Physics.RaycastAll(ray, Vector3.Distance(base.transform.position, this.lastPosition), this.mask);
		System.Array.Sort(hits, (RaycastHit a, RaycastHit b) => a.distance.CompareTo(b.distance));
		for (int j = 0; j < hits.Length; j++)
		{
			// Only the nearest static hit on the segment bounces, so one frame uses one bounce at most.
			if (hits[j].collider && !hits[j].rigidbody && this.bouncesAllowed > 0)
			{
				this.moveTrans.velocity = Vector3.Reflect(this.moveTrans.velocity, hits[j].normal);
				// Moving to the hit point makes the next frame's segment start at the surface,
				// carrying the reflected velocity.
				base.transform.position = hits[j].point;
				this.bouncesAllowed--;
				ParticlePlayer.PlayEffect(this.bounceEffectID, hits[j].point, hits[j].normal, null);
				if (this.sfx)
				{
					this.sfx.PlaySound(TagToGroundID.GetGroundID(hits[j].collider.transform.tag), hits[j].point);
				}
				break;
			}
		}
		this.lastPosition = base.transform.position;
	}

	public int bounceEffectID = -1;

	public int bouncesAllowed = 10;

	public LayerMask mask;

	private ProjectileHit hit;

	private Vector3 lastPosition;

	private SpawnerHolder spawnerHolder;

	private MoveTransform moveTrans;

	private BulletHitSfx sfx;
}
