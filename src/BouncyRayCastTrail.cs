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
		// Tests the whole path moved since last frame, not just the current position.
		Vector3 vector = base.transform.position - this.lastPosition;
		Ray ray = new Ray(this.lastPosition, vector);
		RaycastHit[] array = Physics.SphereCastAll(ray, 0.4f, Vector3.Distance(base.transform.position, this.lastPosition), this.mask);
		System.Array.Sort(array, (RaycastHit a, RaycastHit b) => a.distance.CompareTo(b.distance));
		for (int i = 0; i < array.Length; i++)
		{
			// Hits a rigidbody, or any collider once bounces run out, ignoring colliders under the
			// spawner's root. The nearest match ends the frame.
			if (array[i].collider && (array[i].rigidbody || this.bouncesAllowed <= 0) && (!this.spawnerHolder || !this.spawnerHolder.spawner || this.spawnerHolder.spawner != array[i].transform.root))
			{
				this.hit.Hit(array[i]);
				return;
			}
		}
		array = Physics.RaycastAll(ray, Vector3.Distance(base.transform.position, this.lastPosition), this.mask);
		System.Array.Sort(array, (RaycastHit a, RaycastHit b) => a.distance.CompareTo(b.distance));
		for (int j = 0; j < array.Length; j++)
		{
			// Only the nearest static hit on the segment bounces, so one frame uses one bounce at most.
			if (array[j].collider && !array[j].rigidbody && this.bouncesAllowed > 0)
			{
				this.moveTrans.velocity = Vector3.Reflect(this.moveTrans.velocity, array[j].normal);
				base.transform.position = array[j].point;
				this.bouncesAllowed--;
				ParticlePlayer.PlayEffect(this.bounceEffectID, array[j].point, array[j].normal, null);
				if (this.sfx)
				{
					this.sfx.PlaySound(TagToGroundID.GetGroundID(array[j].collider.transform.tag), array[j].point);
				}
				break;
			}
		}
		// Set after any bounce, so the next sweep starts from the bounce point.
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
