/*
 * Checks the player components in scenes built by Play.Scene: local-player setup and teardown, the
 * interface check and body lock, damage scaling and reporting, immunity, downing and death,
 * healing, knockback and sounds. Each test drives its scene through direct calls and Play.Frames,
 * and then reads fields or the sounds recorded in RuntimeManager.played.
 */
using System.Linq;
using FMODUnity;
using Landfall.Network;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void SetupMakesTheControlledPlayerLocalAndKeepsItsInventoryUI()
	{
		GameScene scene = Play.Scene();
		Player player = scene.player;
		Assert.Same(player, Player.localPlayer);
		Assert.True(player.m_studioListener.enabled && player.m_playerCamera.GetComponent<PostProcessingBehaviour>().enabled);
		Assert.False(scene.teamMate.m_studioListener.enabled || scene.teamMate.m_playerCamera.GetComponent<PostProcessingBehaviour>().enabled);
		// Only the local player's first head child and its TabsUnit are expected on layer 13; the
		// teammate's head stays on layer 0.
		Assert.Equal(new int[] { 13, 13, 0 }, new GameObject[] { player.m_head.transform.GetChild(0).gameObject, player.transform.Find("TabsUnit").gameObject, scene.teamMate.m_head.gameObject }.Select(part => part.layer));
		Assert.Equal(new Player[] { player, scene.teamMate }, GlobalInstance<GangstaModeHandler>.Instance.players);
		InventoryUI ui = InventoryUI.instance;
		// Assert.True on a Unity object uses its overloaded bool, which turns false once the
		// object is destroyed.
		Assert.True(ui);
		UnityEngine.Object.Destroy(player.gameObject);
		// Destroy takes effect at the end of the frame, so one frame must run before the UI reads
		// as gone and the player leaves the handler's list.
		Play.Frames(1);
		Assert.False(ui);
		Assert.Equal(new Player[] { scene.teamMate }, GlobalInstance<GangstaModeHandler>.Instance.players);
	}

	[Fact]
	public void InterfaceLockAndHolster()
	{
		GameScene scene = Play.Scene();
		// IsInterface is expected to be true while the inventory is open, while the minimap is
		// shown and while the altar's menu is open.
		InventoryUI.SetState(true);
		Assert.True(Player.IsInterface());
		InventoryUI.SetState(false);
		MapHandler.isMiniMap = true;
		Assert.True(Player.IsInterface());
		MapHandler.isMiniMap = false;
		scene.player.m_altarSummon.UseAltar();
		Assert.True(Player.IsInterface());
		scene.menu.Close();
		Assert.False(Player.IsInterface());
		Rigidbody torso = scene.player.Torso.GetComponent<Rigidbody>();
		// LockPlayer is expected to leave the torso non-kinematic while the streamers object is
		// inactive; once it is active, the streamers target the hip and the body is frozen.
		scene.streamers.gameObject.SetActive(false);
		scene.player.LockPlayer();
		Assert.False(torso.isKinematic);
		scene.streamers.gameObject.SetActive(true);
		scene.player.LockPlayer();
		Assert.Same(scene.player.Hip.transform, scene.streamers.streamTarget);
		Assert.True(torso.isKinematic && !scene.player.GetComponent<Gravity>().enabled);
		scene.player.m_weaponHandler.CurrentWeapon = Pickup.EquipSlots.WeaponSlot02;
		scene.player.ForceHolster = false;
		Assert.Equal(Pickup.EquipSlots.WeaponSlot02, scene.player.m_weaponHandler.CurrentWeapon);
		scene.player.ForceHolster = true;
		Assert.Equal(Pickup.EquipSlots.HolsterSlot, scene.player.m_weaponHandler.CurrentWeapon);
	}

	[Fact]
	public void DamageIsScaledTakenShakenAndReported()
	{
		GameScene scene = Play.Scene();
		PlayerDeath death = Play.Death(scene.player);
		ForceWrapper wrapper = null;
		byte owner = 0;
		death.AddOnDamageEvent((damage, force, id) =>
		{
			wrapper = force;
			owner = id;
		});
		// A 100-unit hit takes 65 from 100, leaving 35; the 10-unit hit below takes 6.5, the same
		// factor of 0.65.
		death.TakeDamage(Vector3.forward * 100f, Vector3.zero);
		Assert.Equal(35f, death.health, 3);
		Assert.Equal(13f, scene.player.GetComponentInChildren<PositionShake>().velocity.magnitude, 3);
		Assert.True(scene.player.GetComponent<RagdollHandler>().timeToFall > 0f);
		Assert.Equal(new string[] { "event:/takeDamageSound" }, RuntimeManager.played.Select(sound => sound.path));
		// With no NetworkOwner passed, the reported id is 255; passing one reports its OwnerID.
		Assert.Equal(255, owner);
		Assert.Equal(Vector3.zero, wrapper.force);
		NetworkOwner netOwner = scene.teamMate.gameObject.AddComponent<NetworkOwner>();
		netOwner.OwnerID = 4;
		death.TakeDamage(Vector3.forward * 10f, Vector3.zero, false, null, false, false, null, netOwner);
		Assert.Equal(4, owner);
		// 35 minus 6.5 is 28.5, so DamagePlayer(90f) leaves health unchanged here.
		death.DamagePlayer(90f, Vector3.forward);
		Assert.Equal(28.5f, death.health, 3);
	}

	[Fact]
	public void ImmunityBlocksDamageUntilItRunsOut()
	{
		GameScene scene = Play.Scene();
		PlayerDeath death = Play.Death(scene.teamMate);
		// Still immune after 24 frames, the 10-unit hit then lands after 26, taking 6.5 to leave
		// 93.5.
		death.MakeImmuneFor(0.5f);
		death.TakeDamage(Vector3.forward * 10f, Vector3.zero);
		Play.Frames(24);
		death.TakeDamage(Vector3.forward * 10f, Vector3.zero);
		Assert.Equal(100f, death.health);
		Play.Frames(2);
		death.TakeDamage(Vector3.forward * 10f, Vector3.zero);
		Assert.Equal(93.5f, death.health, 3);
	}

	[Fact]
	public void DownedDamageIsCutBeforeTheGlobalAndHealthMultipliers()
	{
		GameScene scene = Play.Scene();
		PlayerDeath mate = Play.Death(scene.teamMate);
		mate.Kill();
		// Once downed, a 100-unit hit takes 9.75 (100 to 90.25); with healthMultiplier 2 the next
		// loss halves to 4.875, leaving 85.375.
		mate.TakeDamage(Vector3.forward * 100f, Vector3.zero);
		Assert.Equal(90.25f, mate.health, 3);
		scene.teamMate.stats.healthMultiplier = 2f;
		mate.TakeDamage(Vector3.forward * 100f, Vector3.zero);
		Assert.Equal(85.375f, mate.health, 3);
	}

	[Fact]
	public void InANetworkMatchDamageWaitsForTheGameAndZeroHealthDoesNotKill()
	{
		GameScene scene = Play.Scene(6, true);
		PlayerDeath local = Play.Death(scene.player);
		PlayerDeath mate = Play.Death(scene.teamMate);
		// Before the state is Started the hit is ignored; afterwards 200 units take 130, leaving
		// -30 with the player neither down nor dead.
		mate.TakeDamage(Vector3.forward * 200f, Vector3.zero);
		Assert.Equal(100f, mate.health);
		ClientGameHandler.CurrentGameState = GameState.Started;
		mate.TakeDamage(Vector3.forward * 200f, Vector3.zero);
		Play.Frames(1);
		Assert.Equal(-30f, mate.health, 3);
		Assert.False(mate.isDown || mate.dead);
		// The local player's hit lands only when the third argument is true.
		local.TakeDamage(Vector3.forward * 10f, Vector3.zero);
		Assert.Equal(100f, local.health);
		local.TakeDamage(Vector3.forward * 10f, Vector3.zero, true);
		Assert.Equal(93.5f, local.health, 3);
	}

	[Fact]
	public void TheFirstKillDownsAndAForcedKillWhileDownKillsOncePerFrame()
	{
		GameScene scene = Play.Scene();
		Player player = scene.player;
		PlayerDeath death = Play.Death(player);
		Pickup rifle = new GameObject("Rifle").AddComponent<Pickup>();
		Pickup pistol = new GameObject("Pistol").AddComponent<Pickup>();
		player.m_inventory.equipment[Pickup.EquipSlots.WeaponSlot01] = rifle;
		player.m_inventory.equipment[Pickup.EquipSlots.WeaponSlot02] = pistol;
		player.m_characterGearHandler.AttachGear(new Gear());
		Player.usingInterface = true;
		// In one frame the first Kill downs the player and Kill(true) does not also kill; downing
		// clears usingInterface and empties weapon slot 01 while the current weapon stays slot 01.
		death.Kill();
		death.Kill(true);
		Assert.True(death.isDown && !death.dead && !Player.usingInterface);
		Assert.Null(player.m_inventory.GetEquipmentInSlot(Pickup.EquipSlots.WeaponSlot01));
		Assert.Equal(Pickup.EquipSlots.WeaponSlot01, player.m_weaponHandler.CurrentWeapon);
		Play.Frames(1);
		// A forced Kill on a later frame kills: the rifle taken from slot 01 still exists, the
		// pistol left in slot 02 is destroyed, and worn gear is removed.
		death.Kill(true);
		Play.Frames(1);
		Assert.True(death.dead && rifle && !pistol);
		Assert.Empty(player.m_characterGearHandler.worn);
		Assert.Equal(UILockedOutScreen.LockedDoorMode.Death, InventoryUI.instance.lockoutMode);
		Assert.True(InventoryUI.instance.lockoutSecondsLeft > 0f);
		// The player still exists after 498 more frames and is gone after 499.
		Play.Frames(498);
		Assert.True(player);
		Play.Frames(1);
		Assert.False(player);
		PlayerDeath mate = Play.Death(scene.teamMate);
		// The 200-unit hit takes 130 and only downs the teammate; it is dead two frames later.
		mate.TakeDamage(Vector3.forward * 200f, Vector3.zero);
		Assert.True(mate.isDown && !mate.dead);
		Play.Frames(2);
		Assert.True(mate.dead);
	}

	[Fact]
	public void HealsGoThroughTheServerAndLifestealAndRegenerationHeal()
	{
		GameScene scene = Play.Scene();
		PlayerDeath death = Play.Death(scene.player);
		death.healingPart = scene.player.gameObject.AddComponent<ParticleSystem>();
		// At full health Heal emits no particles; from 95 a heal of 10 is capped at 100.
		death.Heal(10f);
		Assert.Equal(0, death.healingPart.particleCount);
		death.health = 95f;
		death.Heal(10f);
		Assert.Equal(100f, death.health);
		death.health = 50f;
		scene.player.stats.lifeStealAdd = 0.1f;
		// Lifesteal 0.1 of a 20-damage hitmark heals 2 (50 to 52) and emits 36 particles.
		scene.player.m_player2dSFX.Hitmark(Vector3.zero, 20f, 1f);
		Assert.Equal(52f, death.health, 3);
		Assert.Equal(36, death.healingPart.particleCount);
		scene.player.stats.regenerationAdd = 3f;
		// Regeneration 3 over 51 frames adds 3, taking 52 to 55.
		Play.Frames(51);
		Assert.Equal(55f, death.health, 3);
	}

	[Fact]
	public void KnockbackAcceleratesEveryRigidbodyAndCutsForcesAbove200()
	{
		GameScene scene = Play.Scene();
		Rigidbody[] rigs = scene.player.GetComponentsInChildren<Rigidbody>();
		PlayerKnockback knockback = scene.player.GetComponent<PlayerKnockback>();
		// Both forces go to rigs[0] alone, yet each of the two rigidbodies ends with an upward
		// velocity of 20 from the pair.
		knockback.AddForce(Vector3.up * 25f, rigs[0]);
		knockback.AddForce(Vector3.up * 250f, rigs[0]);
		Assert.Equal(new float[] { 20f, 20f }, rigs.Select(rig => (float)System.Math.Round(rig.velocity.y, 3)));
	}

	[Fact]
	public void JumpPlaysAtTheCameraAndFootstepsBySurface()
	{
		GameScene scene = Play.Scene();
		PlayerSounds sounds = scene.player.GetComponent<PlayerSounds>();
		sounds.Jump();
		// Surfaces run from 0 to 6, so the calls for -1 and 7 record nothing, and each recorded
		// step carries its own position of Vector3.one times i.
		for (int i = -1; i < 8; i++)
		{
			sounds.Footstep(i, Vector3.one * i);
		}
		Assert.Equal(("event:/jumpSound", scene.player.m_playerCamera.transform.position), RuntimeManager.played[0]);
		Assert.Equal(new string[] { "Ground", "Stone", "Wood", "Metal", "Meat", "Water", "Asphalt" }.Select((surface, i) => ("event:/step" + surface, Vector3.one * i)), RuntimeManager.played.Skip(1));
	}
}
