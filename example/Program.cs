/*
 * Runs a fixed scenario on the built scene and prints one line for each step. Each step changes
 * state through public calls, simulated input (Input.axes and Input.heldKeys) or RunFrames, then
 * reads the results. Steps depend on earlier ones: the orbs given at the start pay for the
 * purchases and the revive, blessings bought in slots 0 and 1 are cleansed or kept later, and the
 * player's death comes last. The helper methods format menu, hover and sound state for printing.
 */
using System;
using System.Linq;
using FMODUnity;
using Landfall.Network;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.PostProcessing;

/// <summary>
/// The host: builds the scene, runs its frames, gives a player's input and prints what came out.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// A fixed seed makes the random rolls, such as altar offers and loot, repeat from run to
		// run.
		UnityEngine.Random.InitState(3);
		GameScene scene = GameScene.Build();
		Player player = scene.player;
		PlayerDeath death = player.GetComponent<PlayerDeath>();
		PlayerDeath mate = scene.teamMate.GetComponent<PlayerDeath>();
		// Item 9 is the count the prints label as orbs; six of them fund the purchases and the
		// revive.
		player.m_inventory.items[9] = 6;
		Pickup rifle = new GameObject("AK47").AddComponent<Pickup>();
		player.m_inventory.equipment[Pickup.EquipSlots.WeaponSlot01] = rifle;
		player.m_characterGearHandler.AttachGear(new Gear { gearType = Gear.GearType.ARMOR });
		CamerUIWobble wobble = player.GetComponentInChildren<CamerUIWobble>();
		// The wobble position is recorded before the first frame so that its later movement can be
		// compared.
		Vector3 wobbleStart = wobble.transform.position;
		// The first frame wakes the activated scene, so the setup line reads state only after it.
		GameScene.RunFrames(1);
		Console.WriteLine("Setup: local player {0}, head and model layer {1}/{2}, listener {3} (teammate {4}), inventory UI spawned {5}, players registered {6}", Player.localPlayer.name, player.m_head.gameObject.layer,
			player.transform.Find("TabsUnit").gameObject.layer, player.m_studioListener.enabled, scene.teamMate.m_studioListener.enabled, InventoryUI.instance != null, GlobalInstance<GangstaModeHandler>.Instance.players.Count);
		// The inventory is opened only to sample IsInterface, then closed again before the next
		// check.
		InventoryUI.SetState(true);
		bool inventoryOpen = Player.IsInterface();
		InventoryUI.SetState(false);
		player.ForceHolster = true;
		Console.WriteLine("Interface: inventory open {0}, closed {1}; ForceHolster -> {2}", inventoryOpen, Player.IsInterface(), player.m_weaponHandler.CurrentWeapon);

		player.m_altarSummon.UseAltar();
		// The button states are read right after the altar opens, before switching to the
		// blessings view.
		string buttons = Program.Buttons(scene);
		scene.menu.GoToBlessings();
		Console.WriteLine("Altar open: {0}, bless/cleanse/revive {1}, offers {2}", BlessingsMenu.IsOpen, buttons, Program.Offers(scene.menu.gridObject));
		BlessingButton offer = scene.menu.gridObject.transform.GetChild(0).GetComponent<BlessingButton>();
		// The stat rows exist only while hovering, so they are read between enter and exit.
		offer.OnPointerEnter(new PointerEventData());
		Transform rows = scene.menu.blessingStatsHover.statGrid;
		string shown = string.Join(", ", Enumerable.Range(0, rows.childCount).Select(i => Program.Row(rows.GetChild(i))));
		offer.OnPointerExit(new PointerEventData());
		Console.WriteLine("Hover: at {0}: {1}; shown after leaving {2}", scene.menu.blessingStatsHover.transform.position, shown, scene.menu.blessingStatsHover.gameObject.activeSelf);
		// If Second Wind was not rolled, Buy falls back to the first offer.
		Program.Buy(scene, "Second Wind", 0);
		Console.WriteLine("Buy: slot 0 holds {0} under {1}, regeneration {2}, orbs {3}, menu open {4}", Program.Held(player, 0), player.GetComponent<CurseHandler>().currentBlessings[0].transform.parent.name,
			player.stats.regenerationAdd, player.m_inventory.GetCountOfItemInInventory(9), BlessingsMenu.IsOpen);
		player.m_altarSummon.UseAltar();
		scene.menu.GoToBlessings();
		Console.WriteLine("Buy: the next open offers {0}", Program.Offers(scene.menu.gridObject));
		Program.Buy(scene, "Vampire", 1);
		Console.WriteLine("Buy: slot 1 holds {0}, lifesteal {1}, orbs {2}", Program.Held(player, 1), player.stats.lifeStealAdd, player.m_inventory.GetCountOfItemInInventory(9));

		PostProcessingBehaviour post = player.m_playerCamera.GetComponent<PostProcessingBehaviour>();
		bool blur = post.profile.motionBlur.enabled;
		// The UI profile is kept as a reference so later frames can be compared against it by
		// identity.
		player.m_playerCamera.SetUIPost();
		PostProcessingProfile ui = post.profile;
		// Moving down 100 takes the player from y 201 to 101, below the 109.01 level named in the
		// printout. Moving back up restores it.
		player.transform.position += Vector3.down * 100f;
		GameScene.RunFrames(1);
		bool underWater = post.profile != ui;
		player.transform.position += Vector3.up * 100f;
		GameScene.RunFrames(1);
		Console.WriteLine("Post-processing: motion blur {0}, water profile below 109.01 {1}, UI profile back above {2}", blur, underWater, post.profile == ui);
		player.m_playerCamera.SetDefaultPost();

		PositionShake shake = player.GetComponentInChildren<PositionShake>();
		// The shake comes from a point 7.5 units to the camera's right. Kick and friction are read
		// before any frame runs.
		shake.AddShakeWorld(Vector3.right, 0.5f, player.m_playerCamera.transform.position + Vector3.right * 7.5f);
		float kick = shake.velocity.x;
		float friction = shake.friction;
		GameScene.RunFrames(3);
		float offset = Vector3.Distance(shake.transform.position, shake.transform.parent.position);
		GameScene.RunFrames(100);
		Console.WriteLine("Camera shake: kick {0:F2} at 7.5 units, friction {1:F2}, offset {2:F3} after 3 steps, {3:F4} after 100", kick, friction, offset, Vector3.Distance(shake.transform.position, shake.transform.parent.position));

		// Mouse X is held at 2 with the left button down and the inventory open for 10 frames.
		// Input is then cleared and the preview coasts for 20 more frames.
		Input.axes["Mouse X"] = 2f;
		CameraIdleMovement idle = player.GetComponentInChildren<CameraIdleMovement>();
		Vector3 idleStart = idle.transform.localPosition;
		Input.heldKeys.Add(KeyCode.Mouse0);
		InventoryUI.SetState(true);
		Transform preview = player.GetComponentInChildren<CameraRotator>().transform;
		GameScene.RunFrames(10);
		float heldAngle = preview.localEulerAngles.y;
		Input.heldKeys.Clear();
		Input.axes.Clear();
		InventoryUI.SetState(false);
		GameScene.RunFrames(20);
		Console.WriteLine("Camera UI: wobble {0} -> {1} (target {2}); idle view moved {3:F4}; preview -30 -> {4:F1} held, coasted to {5:F1}",
			wobbleStart, wobble.transform.position, wobble.target.position, (idle.transform.localPosition - idleStart).magnitude, heldAngle, preview.localEulerAngles.y);

		// Sounds are cleared so that only those from these hits are listed.
		RuntimeManager.played.Clear();
		death.TakeDamage(Vector3.forward * 40f, player.transform.position);
		float afterHit = death.health;
		// The second 40-damage hit lands during the one-second immunity.
		death.MakeImmuneFor(1f);
		death.TakeDamage(Vector3.forward * 40f, player.transform.position);
		Console.WriteLine("Damage: 40 -> health {0}, shake {1:F2}, sounds [{2}]; immune -> {3}", afterHit, shake.velocity.magnitude, Program.Played(), death.health);
		death.DamagePlayer(90f, Vector3.forward);
		Console.WriteLine("Damage: feedback only -> health {0}, ragdoll {1:F1} s", death.health, player.GetComponent<RagdollHandler>().timeToFall);
		float beforeHeal = death.health;
		death.Heal(10f);
		float healed = death.health;
		// 50 frames are reported as 1 s here, just as 500 frames are later reported as 10 s.
		GameScene.RunFrames(50);
		Console.WriteLine("Heal: 10 through the server {0} -> {1}; regeneration over 1 s -> {2}", beforeHeal, healed, death.health);

		GameObject bullet = scene.Fire(player, new Vector3(3f, 201.6f, 0.7f), new Vector3(1f, 201.6f, 15f));
		RuntimeManager.played.Clear();
		float healthBefore = death.health;
		BulletTrail trail = bullet.GetComponentInChildren<BulletTrail>();
		GameScene.RunFrames(1);
		float size = trail.bullet.transform.localScale.x;
		int frames = 1;
		// Frames starts at 1 for the frame already run. Each extra frame until the bullet object
		// is destroyed adds one, so the count is the total number of frames run.
		for (; bullet; frames++)
		{
			GameScene.RunFrames(1);
		}
		Console.WriteLine("Bullet: sounds [{0}], removed after {1} frames, teammate health {2}, shooter lifesteal {3} -> {4}, blood splat {5}",
			Program.Played(), frames, mate.health, healthBefore, death.health, UnityEngine.Object.FindObjectOfType<RemoveAfterSeconds>().transform.position);
		GameScene.RunFrames(5);
		TrailRenderer renderer = trail.GetComponent<TrailRenderer>();
		Console.WriteLine("Trail: width {0:F3}, bullet size x{1:F1}, stays after the bullet {2}, fading: width {3:F3}, colour {4}", renderer.startWidth, size, trail != null, renderer.widthMultiplier, renderer.startColor);
		RuntimeManager.played.Clear();
		// The teammate fires from z 29.3 towards (4.5, 201.6, 0), a line that passes near the
		// player. The line printed next reads the first recorded sound.
		scene.Fire(scene.teamMate, new Vector3(3f, 201.6f, 29.3f), new Vector3(4.5f, 201.6f, 0f));
		GameScene.RunFrames(10);
		Console.WriteLine("Swosh: {0} at {1}", Program.Played(), RuntimeManager.played[0].position);

		Rigidbody torso = player.Torso.GetComponent<Rigidbody>();
		player.GetComponent<PlayerKnockback>().AddForce(Vector3.up * 25f, torso);
		float small = torso.velocity.y;
		float head = player.m_head.GetComponent<Rigidbody>().velocity.y;
		// After the first 25-unit push, the 250-unit push shows how much more velocity is actually
		// added.
		player.GetComponent<PlayerKnockback>().AddForce(Vector3.up * 250f, torso);
		Console.WriteLine("Knockback: 25 up -> torso and head {0:F1}/{1:F1}; 250 adds only {2:F1}", small, head, torso.velocity.y - small);
		RuntimeManager.played.Clear();
		PlayerSounds sounds = player.GetComponent<PlayerSounds>();
		sounds.Jump();
		sounds.Land();
		// Footstep is called with indices 0 to 7.
		for (int i = 0; i < 8; i++)
		{
			sounds.Footstep(i, Vector3.zero);
		}
		Console.WriteLine("Sounds: {0}", Program.Played());
		player.LockPlayer();
		Console.WriteLine("Lock: streamer follows {0}, torso kinematic {1}, gravity on {2}", scene.streamers.streamTarget.name, torso.isKinematic, player.GetComponent<Gravity>().enabled);

		// The teammate is killed first so the revive view has someone to revive.
		mate.Kill();
		bool mateDown = mate.isDown;
		player.m_altarSummon.UseAltar();
		scene.menu.GoToRevive();
		scene.menu.ClickedTeamMate(new TABGPlayerClient(scene.teamMate.gameObject));
		Console.WriteLine("Revive: teammate down {0} -> {1}, health {2}; orbs {3}, menu open {4}", mateDown, mate.isDown, mate.health, player.m_inventory.GetCountOfItemInInventory(9), BlessingsMenu.IsOpen);
		// With the editor flag set, holding O for one frame opens the menu, as the printout
		// states.
		Application.isEditor = true;
		Input.heldKeys.Add(KeyCode.O);
		GameScene.RunFrames(1);
		Input.heldKeys.Clear();
		scene.menu.GoToCleanse();
		// Slot 1 holds the blessing bought second, so its stat change can be seen undone.
		scene.menu.ClickedCleanse(player.GetComponent<CurseHandler>().currentBlessings[1]);
		Console.WriteLine("Cleanse (opened with the O key): slot 1 holds {0}, lifesteal {1}, orbs {2}, menu open {3}", Program.Held(player, 1), player.stats.lifeStealAdd, player.m_inventory.GetCountOfItemInInventory(9), BlessingsMenu.IsOpen);
		// By now the orbs have been spent, so the buttons read after this reopening show what is
		// still allowed.
		player.m_altarSummon.UseAltar();
		buttons = Program.Buttons(scene);
		Program.Buy(scene, "Glass Body", 2);
		Console.WriteLine("Too few orbs: buttons {0}; buying anyway leaves slot 2 {1}", buttons, Program.Held(player, 2));

		scene.loot.Init();
		Transform layouts = scene.loot.teamLootParent.parent;
		Console.WriteLine("Brawl loot: {0}", string.Join("; ", Enumerable.Range(0, layouts.childCount).Select(i => layouts.GetChild(i)).Select(layout =>
			layout.name + ": " + string.Join(", ", layout.gameObject.GetComponentsInChildren<LootTAG>(true).Select(tag => tag.transform.parent.name + " " + (tag.GetLoot() ? tag.GetLoot().name : "none"))))));
		Console.WriteLine("Roads: {0}", string.Join("; ", scene.roads.modularRoad.Select(road => road.name + " " + string.Join(" ", road.road.markers))));
		int explosions = 0;
		scene.car.collisionEvent.AddListener(() => explosions++);
		// A weak impact of 3 is followed by two of 12, with 10 frames after each, to show which
		// impacts trigger the explosion event.
		foreach (float speed in new float[] { 3f, 12f, 12f })
		{
			scene.car.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = scene.wall.transform, relativeVelocity = Vector3.forward * speed, contacts = new ContactPoint[] { new ContactPoint { point = new Vector3(5f, 0.4f, 5f) } } });
			GameScene.RunFrames(10);
		}
		Console.WriteLine("Wrecked car: impacts 3, 12, 12 -> explosions {0}, marker at {1}", explosions, scene.car.transformToMoveToCollisionPoint.position);
		// The lookups try a different letter case, a word the bank lacks, and the word-for-word
		// calls on voice 0.
		Console.WriteLine("Voice bank: 'dinner' {0}, 'BAWK' {1}, 'pizza' {2}, word for 'run' '{3}', for 'pizza' '{4}'", scene.voices.GetIDFromWord(0, "dinner"), scene.voices.GetIDFromWord(0, "BAWK"),
			scene.voices.GetIDFromWord(0, "pizza"), scene.voices.GetCatchphraseFromWord(0, "run").wordName(), scene.voices.GetCatchphraseFromWord(0, "pizza").wordName());
		scene.scaleLeader.localScale = new Vector3(2f, 3f, 4f);
		GameScene.RunFrames(1);
		Console.WriteLine("Follow scale: leader {0} -> follower {1}", scene.scaleLeader.localScale, scene.scaleLeader.parent.Find("Follower").localScale);

		death.Kill();
		GameScene.RunFrames(1);
		Console.WriteLine("Down: {0}, weapon slot 1 dropped {1} and selected {2}", death.isDown, player.m_inventory.GetEquipmentInSlot(Pickup.EquipSlots.WeaponSlot01) == null, player.m_weaponHandler.CurrentWeapon);
		RuntimeManager.played.Clear();
		// The rifle is put back before the final kill so its removal on death can be checked.
		player.m_inventory.equipment[Pickup.EquipSlots.WeaponSlot01] = rifle;
		death.Kill(true);
		GameScene.RunFrames(1);
		// The rifle == null check uses Unity's equality, which is true once the object is
		// destroyed.
		Console.WriteLine("Death: {0}, health {1}, weapon gone {2}, armour worn {3}, lockout screen {4} for {5:F2} s, sounds [{6}]", death.dead, death.health, rifle == null,
			player.m_characterGearHandler.worn.ContainsKey(Gear.GearType.ARMOR), InventoryUI.instance.lockoutMode, InventoryUI.instance.lockoutSecondsLeft, Program.Played());
		GameScene.RunFrames(500);
		Console.WriteLine("Death: 10 s later body removed {0}, inventory UI removed {1}, players registered {2}", player == null, InventoryUI.instance == null, GlobalInstance<GangstaModeHandler>.Instance.players.Count);
	}

	/// <summary>
	/// Clicks the offer of that name, else the first, then the slot.
	/// </summary>
	private static void Buy(GameScene scene, string name, int slot)
	{
		// FindIndex gives -1 when no offer has that name, and Math.Max turns that into 0. For
		// example, asking for Vampire when it was not rolled clicks offer 0.
		int index = Array.FindIndex(scene.menu.randomRolledBlessings, blessing => blessing.curseName == name);
		scene.menu.gridObject.transform.GetChild(Math.Max(index, 0)).GetComponent<BlessingButton>().OnPointerClick(new PointerEventData());
		scene.menu.slotsGrid.transform.GetChild(slot).GetComponent<BlessingButton>().OnPointerClick(new PointerEventData());
		// One frame runs after both clicks so the purchase is applied before the caller reads it.
		GameScene.RunFrames(1);
	}

	private static string Held(Player player, int slot)
	{
		Curse held = player.GetComponent<CurseHandler>().currentBlessings[slot];
		// Unity's bool conversion is false for both an empty slot and a destroyed curse, so either
		// case prints nothing.
		return held ? held.curseName : "nothing";
	}

	private static string Buttons(GameScene scene)
	{
		// Reads each Button's interactable flag in hierarchy order (Bless, Cleanse, Revive) and
		// joins them with slashes, for example True/True/False.
		return string.Join("/", scene.menu.menuObject.GetComponentsInChildren<UnityEngine.UI.Button>().Select(button => button.interactable));
	}

	private static string Offers(GameObject grid)
	{
		// Each offer prints its rarity text, its name text and its Image colour, all read from the
		// button's children and the button itself.
		return string.Join(", ", Enumerable.Range(0, grid.transform.childCount).Select(i => grid.transform.GetChild(i)).Select(button =>
			button.Find("Rarity").GetComponent<TextMeshProUGUI>().text + " " + button.Find("BlessingName").GetComponent<TextMeshProUGUI>().text + " " + button.GetComponent<UnityEngine.UI.Image>().color));
	}

	private static string Row(Transform row)
	{
		TextMeshProUGUI amount = row.Find("Amount").GetComponent<TextMeshProUGUI>();
		// A row counts as positive when its Amount text is greener than it is red, which matches
		// the colours set in AltarMenu.
		return row.Find("BaseText").GetComponent<TextMeshProUGUI>().text + " " + amount.text + (amount.color.g > amount.color.r ? " (positive)" : " (negative)");
	}

	private static string Played()
	{
		// Lists the paths of the recorded sounds in the order they were played.
		return string.Join(", ", RuntimeManager.played.Select(sound => sound.path));
	}
}
