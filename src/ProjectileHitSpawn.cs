/*
 * Serializable settings for an effect spawned where a projectile hits, including its rotation
 * mode.
 */
using System;
using UnityEngine;

[Serializable]
public class ProjectileHitSpawn
{
	public bool onPlayerHit;

	public bool onWaterHit;

	public int effectID;

	public GameObject effectObject;

	public ProjectileHitSpawn.SpawnRotation spawnRotation;

	public enum SpawnRotation
	{
		normal,
		forward
	}
}
