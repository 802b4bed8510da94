/*
 * xUnit tests that fire bullets with scene.Fire from a shooter, a muzzle point and a target. They
 * step fixed 0.02-second frames with Play.Frames and check the MoveTransform velocity, wall
 * bounces, hits, spawned effects, the sounds recorded in RuntimeManager.played and the trail.
 */
using System.Linq;
using FMODUnity;
using UnityEngine;
using Xunit;

public class BulletTests
{
	private static readonly Vector3 Muzzle = new Vector3(3f, 201.6f, 0.7f);

	private static readonly Vector3 OnTheWall = new Vector3(1f, 201.6f, 15f);

	/// <summary>
	/// After one frame the y velocity is -0.1962, which is 9.81 × 0.02. The x velocity turns from
	/// negative to positive at the bounce, which leaves the bullet at x 1 and plays Stone once.
	/// </summary>
	[Fact]
	public void ABulletFallsAndBouncesOffTheWallWithItsSurfaceSound()
	{
		GameScene scene = Play.Scene();
		MoveTransform move = scene.Fire(scene.player, BulletTests.Muzzle, BulletTests.OnTheWall).GetComponent<MoveTransform>();
		Play.Frames(1);
		Assert.Equal(-0.1962f, move.velocity.y, 3);
		Assert.True(move.velocity.x < 0f);
		Play.Frames(2);
		Assert.True(move.velocity.x > 0f);
		Assert.Equal(1f, move.transform.position.x, 3);
		Assert.Equal("event:/Stone", RuntimeManager.played.Single().path);
	}

	/// <summary>
	/// The cloned wall at x 0.7 lies past the first along the path. The bullet bounces once, off
	/// the nearer wall, ends at x 1.2 and has 9 bounces left.
	/// </summary>
	[Fact]
	public void APathCrossingTwoWallsInOneFrameBouncesOnceOffTheNearest()
	{
		GameScene scene = Play.Scene();
		UnityEngine.Object.Instantiate(scene.wall).transform.position = new Vector3(0.7f, 201.5f, 15f);
		MoveTransform move = scene.Fire(scene.player, BulletTests.Muzzle, BulletTests.OnTheWall).GetComponent<MoveTransform>();
		Play.Frames(3);
		Assert.True(move.velocity.x > 0f);
		Assert.Equal(1.2f, move.transform.position.x, 3);
		Assert.Equal(9, move.GetComponent<BouncyRayCastTrail>().bouncesAllowed);
	}

	/// <summary>
	/// The bullet is gone within six frames after hitting the teammate's torso. The target drops to
	/// 87, and the shooter, with 0.5 lifesteal, rises from 50 to 60. The BloodSplat clone sits at
	/// the hit point, facing along the hit normal.
	/// </summary>
	[Fact]
	public void AHitDamagesTheTargetHealsTheShooterSpawnsAndRemovesTheBullet()
	{
		GameScene scene = Play.Scene();
		PlayerDeath shooter = Play.Death(scene.player);
		shooter.health = 50f;
		scene.player.stats.lifeStealAdd = 0.5f;
		GameObject bullet = scene.Fire(scene.player, BulletTests.Muzzle, BulletTests.OnTheWall);
		RaycastHit hit = default(RaycastHit);
		bullet.GetComponent<ProjectileHit>().hitAction += what => hit = what;
		Play.Frames(6);
		Assert.False(bullet);
		Assert.Same(scene.teamMate.Torso.transform, hit.transform);
		Assert.Equal(87f, Play.Death(scene.teamMate).health, 3);
		Assert.Equal(60f, shooter.health, 3);
		Transform splat = UnityEngine.Object.FindObjectOfType<RemoveAfterSeconds>().transform;
		Assert.Equal("BloodSplat(Clone)", splat.name);
		Assert.Equal(hit.point, splat.position);
		Assert.True(Vector3.Distance(hit.normal, splat.forward) < 0.001f);
	}

	/// <summary>
	/// The shooter keeps 100 health, so its own body is skipped. With no bounces left, the
	/// Water-tagged wall is hit and a Splash faces the flight direction.
	/// </summary>
	[Fact]
	public void TheShootersOwnBodyIsIgnoredAndOnceBouncesRunOutAStaticColliderIsHit()
	{
		GameScene scene = Play.Scene();
		scene.wall.tag = "Water";
		GameObject bullet = scene.Fire(scene.player, BulletTests.Muzzle, BulletTests.OnTheWall);
		bullet.GetComponent<BouncyRayCastTrail>().bouncesAllowed = 0;
		Vector3 flight = bullet.transform.forward;
		Play.Frames(3);
		Assert.False(bullet);
		Assert.Equal(100f, Play.Death(scene.player).health);
		Transform splash = UnityEngine.Object.FindObjectOfType<RemoveAfterSeconds>().transform;
		Assert.Equal("Splash(Clone)", splash.name);
		Assert.True(Vector3.Distance(flight, splash.forward) < 0.01f);
	}

	/// <summary>
	/// Of four shots, only the one aimed at the player's camera plays Swosh, and not within the
	/// first four frames. The nine PlaySound calls from -1 to 7 give only seven events, in the
	/// listed order.
	/// </summary>
	[Fact]
	public void TheSwoshPlaysOnlyForABulletPassingCloseToTheLocalCamera()
	{
		GameScene scene = Play.Scene();
		Vector3 muzzle = new Vector3(3f, 201.6f, 29.3f);
		scene.Fire(scene.teamMate, muzzle, new Vector3(4.5f, 201.6f, 0f));
		scene.Fire(scene.teamMate, muzzle, new Vector3(30f, 201.6f, 0f));
		scene.Fire(scene.teamMate, muzzle, new Vector3(15f, 201.6f, 0f));
		scene.Fire(scene.teamMate, new Vector3(3f, 201.6f, 1.5f), scene.player.m_playerCamera.transform.position);
		Play.Frames(4);
		Assert.DoesNotContain("event:/Swosh", RuntimeManager.played.Select(sound => sound.path));
		Play.Frames(2);
		(string path, Vector3 position) swosh = RuntimeManager.played.Single(sound => sound.path == "event:/Swosh");
		Assert.True(Vector3.Distance(new Vector3(4.5f, 201.55f, 0.04f), swosh.position) < 0.01f);
		RuntimeManager.played.Clear();
		for (int i = -1; i < 8; i++)
		{
			scene.bulletPrefab.GetComponent<BulletHitSfx>().PlaySound(i, Vector3.zero);
		}
		Assert.Equal(new string[] { "Ground", "Stone", "Wood", "Metal", "Meat", "Water", "Asphalt" }.Select(surface => "event:/" + surface), RuntimeManager.played.Select(sound => sound.path));
	}

	/// <summary>
	/// After a frame the trail has left the bullet at its position, with a start width of 0.1. It
	/// outlives the bullet, fires its hit event once, and ten frames later has a width multiplier
	/// of 0.075 and a start alpha of 0.75.
	/// </summary>
	[Fact]
	public void TheTrailSizesFromDamageOutlivesTheBulletAndFadesAfterTheHit()
	{
		GameScene scene = Play.Scene();
		GameObject bullet = scene.Fire(scene.player, BulletTests.Muzzle, BulletTests.OnTheWall);
		BulletTrail trail = bullet.GetComponentInChildren<BulletTrail>();
		TrailRenderer renderer = trail.GetComponent<TrailRenderer>();
		int hits = 0;
		trail.hitEvent.AddListener(() => hits++);
		Play.Frames(1);
		Assert.False(trail.transform.parent);
		Assert.Equal(bullet.transform.position, trail.transform.position);
		Assert.Equal(0.1f, renderer.startWidth, 4);
		Assert.Equal(1.4f, trail.bullet.transform.localScale.x, 4);
		Play.Frames(5);
		Assert.True(!bullet && trail && hits == 1);
		Assert.Equal(1f, renderer.widthMultiplier);
		Play.Frames(10);
		Assert.Equal(0.075f, renderer.widthMultiplier, 4);
		Assert.Equal(0.75f, renderer.startColor.a, 3);
	}
}
