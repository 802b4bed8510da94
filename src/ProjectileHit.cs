using System;
using UnityEngine;

public class ProjectileHit : MonoBehaviour
{
	/// <summary>
	/// Damages the player hit along the flight and tells the shooter, spawns each setting that
	/// fits what was hit, then removes the projectile.
	/// </summary>
	public void Hit(RaycastHit hit)
	{
		MoveTransform moveTransform = base.GetComponent<MoveTransform>();
		Vector3 flight = moveTransform ? moveTransform.velocity.normalized : base.transform.forward;
		PlayerDeath playerDeath = hit.transform.GetComponentInParent<PlayerDeath>();
		if (playerDeath)
		{
			playerDeath.TakeDamage(flight * this.damage, hit.point, false, hit.rigidbody);
			SpawnerHolder spawnerHolder = base.GetComponent<SpawnerHolder>();
			Player2dSFX shooterSFX = (spawnerHolder && spawnerHolder.spawner) ? spawnerHolder.spawner.GetComponentInChildren<Player2dSFX>() : null;
			if (shooterSFX)
			{
				shooterSFX.Hitmark(hit.point, this.damage, 1f);
			}
		}
		bool water = TagToGroundID.GetGroundID(hit.transform.tag) == 5;
		for (int i = 0; i < this.spawns.Length; i++)
		{
			ProjectileHitSpawn spawn = this.spawns[i];
			if ((playerDeath && spawn.onPlayerHit) || (!playerDeath && water && spawn.onWaterHit))
			{
				Vector3 direction = (spawn.spawnRotation == ProjectileHitSpawn.SpawnRotation.normal) ? hit.normal : flight;
				ParticlePlayer.PlayEffect(spawn.effectID, hit.point, direction, null);
				if (spawn.effectObject)
				{
					GameObject effect = UnityEngine.Object.Instantiate<GameObject>(spawn.effectObject);
					effect.transform.position = hit.point;
					effect.transform.forward = direction;
				}
			}
		}
		if (this.hitAction != null)
		{
			this.hitAction(hit);
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public float damage;

	public Action<RaycastHit> hitAction;

	public ProjectileHitSpawn[] spawns = new ProjectileHitSpawn[0];
}
