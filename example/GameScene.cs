/*
 * Builds a match scene entirely in code. Build creates each root inactive, adds components, and
 * fills their fields: public ones directly, private ones by name through SetField. It then
 * activates the roots so they wake with everything already wired. Root and Child create the
 * objects, and PlayerRig, AltarMenu, Bullet, Loot and Roads each build one part. The returned
 * instance holds references to the pieces a caller inspects. Fire clones the bullet template at
 * run time, and RunFrames steps the engine.
 */
using System.Linq;
using System.Reflection;
using EasyRoads3Dv3;
using FMODUnity;
using Landfall.Network;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

/// <summary>
/// The match scene as the game's scene file would hold it, built in code: the host's part.
/// </summary>
public class GameScene
{
	/// <summary>
	/// Unloads what was there, builds every object inactive, fills in the fields the scene file
	/// would hold, then turns the objects on so that Awake runs as it does on load.
	/// </summary>
	public static GameScene Build()
	{
		// Clears whatever a previous build left before anything new is created.
		Engine.Reset();
		GameScene scene = new GameScene();
		// Prefabs is never activated in the loop below, so every template made under it
		// (blessings, splash, bullet, blood splat, loot items, inventory UI) stays inactive in the
		// hierarchy.
		GameObject prefabs = GameScene.Root("Prefabs");
		GameObject server = GameScene.Root("Server");
		// The server handler and curse database share the Server root, so both wake together when
		// it is activated.
		scene.server = server.AddComponent<PhotonServerHandler>();
		scene.database = server.AddComponent<CurseDatabase>();
		// Three entries carry stat mods and become Blessing_CharacterStats. Lucky Charm passes
		// null mods and becomes a Blessing_Object. Glass Body's stat line is the only one marked
		// not positive.
		scene.database.blessings = new CurseDatabase.CurseEntry[]
		{
			GameScene.Blessing(prefabs, "Vampire", Curse.Rarity.Rare, new CharacterStatMods { lifeStealAdd = 0.5f }, "Lifesteal", "+50%", true),
			GameScene.Blessing(prefabs, "Second Wind", Curse.Rarity.Epic, new CharacterStatMods { regenerationAdd = 2f, healthMultiplier = 0.8f }, "Regeneration", "+2/s", true),
			GameScene.Blessing(prefabs, "Glass Body", Curse.Rarity.Common, new CharacterStatMods { healthMultiplier = 0.5f, speedMultiplier = 1.25f }, "Health", "-50%", false),
			GameScene.Blessing(prefabs, "Lucky Charm", Curse.Rarity.Legendary, null, "Luck", "+1", true)
		};
		// The splash template removes itself one second after it appears, and ParticlePlayer holds
		// it as its only effect.
		GameObject splash = GameScene.Child(prefabs, "Splash");
		splash.AddComponent<RemoveAfterSeconds>().seconds = 1f;
		server.AddComponent<ParticlePlayer>().effects = new GameObject[] { splash };
		scene.streamers = server.AddComponent<AssignAllStreamers>();
		GameObject inventoryUI = GameScene.Child(prefabs, "InventoryUI");
		inventoryUI.AddComponent<InventoryUI>();
		GameObject downedText = GameScene.Child(inventoryUI, "DownedText");
		downedText.AddComponent<Downedtexttag>();
		downedText.AddComponent<SendImpulse>();
		// The two rigs stand at the same height, 30 units apart along z. Only the local one gets
		// the inventory UI template and the local-only parts added at the end of PlayerRig.
		scene.player = GameScene.PlayerRig("Player", new Vector3(3f, 201f, 0f), true, inventoryUI);
		scene.teamMate = GameScene.PlayerRig("TeamMate", new Vector3(3f, 201f, 30f), false, null);
		// The link is made in both directions, so each rig's NetworkPlayer lists the other's
		// PlayerDeath as a teammate.
		scene.player.GetComponent<NetworkPlayer>().teamMates.Add(scene.teamMate.GetComponent<PlayerDeath>());
		scene.teamMate.GetComponent<NetworkPlayer>().teamMates.Add(scene.player.GetComponent<PlayerDeath>());
		// The true argument includes inactive objects, which is required here because the rig has
		// not been activated yet.
		scene.menu = scene.player.GetComponentInChildren<BlessingsMenu>(true);
		scene.bulletPrefab = GameScene.Bullet(prefabs);
		GameObject wall = scene.wall = GameScene.Root("Wall");
		wall.tag = "Stone";
		// With this centre and size, the box spans x 0 to 1, y 199 to 204 and z 10 to 20. That
		// puts it between the two rigs at z 0 and z 30.
		wall.transform.position = new Vector3(0.5f, 201.5f, 15f);
		wall.AddComponent<BoxCollider>().size = new Vector3(1f, 5f, 10f);
		scene.car = GameScene.Root("WreckedCar").AddComponent<CarPostDeathExplosion>();
		// The car's Damagable starts out dead.
		scene.car.gameObject.AddComponent<Damagable>().dead = true;
		// The event is created here so that Program.Main can add a listener to count explosions.
		scene.car.collisionEvent = new UnityEvent();
		// The explosion point is a child one unit above the car's origin.
		scene.car.transformToMoveToCollisionPoint = GameScene.Child(scene.car.gameObject, "ExplosionPoint", 0f, 1f, 0f).transform;
		scene.loot = GameScene.Loot(prefabs);
		scene.roads = GameScene.Roads();
		scene.voices = GameScene.Root("Voices").AddComponent<CatchPhraseBank>();
		scene.voices.blank = new CatchPhraseWord { word = "" };
		scene.voices.voices = new CatchPhraseVoice[]
		{
			new CatchPhraseVoice { noun = GameScene.Words("Chicken", "Dinner"), adjectives = GameScene.Words("Big"), verbs = GameScene.Words("Run"), prepositions = GameScene.Words("Over"), sounds = GameScene.Words("Bawk") }
		};
		// Follower targets Leader, and CallOtherUpdate on their shared parent holds Follower in
		// its follow array. Program.Main scales the leader and reads the follower after one frame.
		GameObject scales = GameScene.Root("Scales");
		scene.scaleLeader = GameScene.Child(scales, "Leader").transform;
		FollowScale follower = GameScene.Child(scales, "Follower").AddComponent<FollowScale>();
		follower.target = scene.scaleLeader;
		scales.AddComponent<CallOtherUpdate>().follow = new FollowScale[] { follower };
		// Activation order is server first, then both players, then the rest. Children built under
		// these roots become active with them, while Prefabs and its templates stay off.
		foreach (GameObject root in new GameObject[] { server, scene.player.gameObject, scene.teamMate.gameObject, wall, scene.car.gameObject, scene.loot.gameObject, scene.roads.gameObject, scene.voices.gameObject, scales })
		{
			root.SetActive(true);
		}
		return scene;
	}

	/// <summary>
	/// What the gun does when it fires: a bullet at the muzzle, turned at the aim point.
	/// </summary>
	public GameObject Fire(Player shooter, Vector3 muzzle, Vector3 aim)
	{
		// The clone gets no parent, so unlike its template under the inactive Prefabs root it is
		// active as soon as it is created.
		GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.bulletPrefab);
		bullet.transform.position = muzzle;
		// Unity normalises the direction. For example, a muzzle at (3, 201.6, 0.7) and aim (1,
		// 201.6, 15) give forward along (-2, 0, 14.3).
		bullet.transform.forward = aim - muzzle;
		// The bullet records the root transform of whoever fired it.
		bullet.GetComponent<SpawnerHolder>().spawner = shooter.transform.root;
		return bullet;
	}

	/// <summary>
	/// Steps the engine count times; zero or a negative count runs no frames.
	/// </summary>
	public static void RunFrames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.RunFrame();
		}
	}

	/// <summary>
	/// A private field that the scene file fills in.
	/// </summary>
	public static void SetField(object target, string field, object value)
	{
		// Only instance fields declared non-public on the runtime type itself are searched. If the
		// name is not found, GetField returns null and the SetValue call throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// Each sound field gets the event of its own name.
	/// </summary>
	private static void Sounds(Component target)
	{
		// GetFields with no flags returns public fields, inherited ones included. Only those of
		// type string are set, each to "event:/" followed by its own name; for example, a field
		// named Land gets "event:/Land".
		foreach (FieldInfo field in target.GetType().GetFields().Where(field => field.FieldType == typeof(string)))
		{
			field.SetValue(target, "event:/" + field.Name);
		}
	}

	private static GameObject Root(string name)
	{
		// Deactivating at once means nothing wakes while components are still being added.
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	private static GameObject Child(GameObject parent, string name, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject gameObject = new GameObject(name);
		// The parent is set first and the local position afterwards, so the offsets are relative
		// to the parent. For example, Head sits 0.8 above Torso.
		gameObject.transform.SetParent(parent.transform);
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	private static T Text<T>(GameObject parent, string name) where T : Component, new()
	{
		// Despite its name, this adds any component type on a new child: Buttons and Images as
		// well as TextMeshProUGUI.
		return GameScene.Child(parent, name).AddComponent<T>();
	}

	private static CurseDatabase.CurseEntry Blessing(GameObject prefabs, string name, Curse.Rarity rarity, CharacterStatMods mods, string stat, string amount, bool positive)
	{
		// Each blessing gets its own template child under Prefabs, named after it.
		GameObject gameObject = GameScene.Child(prefabs, name);
		Curse curse;
		if (mods != null)
		{
			curse = gameObject.AddComponent<Blessing_CharacterStats>();
			((Blessing_CharacterStats)curse).statMods = mods;
		}
		else
		{
			curse = gameObject.AddComponent<Blessing_Object>();
		}
		curse.curseName = name;
		curse.rarity = rarity;
		// Every blessing shows two stat lines: the given stat, then a fixed cost of 1 orb that is
		// always marked not positive.
		curse.statDescriptions = new Curse.StatDescription[]
		{
			new Curse.StatDescription { specificText = stat, value = "", amount = amount, isPositive = positive },
			new Curse.StatDescription { specificText = "Cost", value = "1", amount = "orb", isPositive = false }
		};
		// The entry wraps the Curse component, not the GameObject.
		return new CurseDatabase.CurseEntry { curse = curse };
	}

	private static Player PlayerRig(string name, Vector3 position, bool local, GameObject inventoryPrefab)
	{
		GameObject root = GameScene.Root(name);
		root.transform.position = position;
		HasControl hasControl = root.AddComponent<HasControl>();
		// Both control flags follow local, so the teammate rig has neither control nor visual
		// control.
		hasControl.hasControl = local;
		hasControl.hasVisualControl = local;
		Player player = root.AddComponent<Player>();
		player.stats = new CharacterStatMods();
		// The teammate passes null here, so its private inventory template stays null.
		GameScene.SetField(player, "m_inventoryPrefab", inventoryPrefab);
		root.AddComponent<PlayerDeath>().debugDeathEvent = new UnityEvent();
		// The 16 listed types are added to the root in this order through the generic
		// AddComponent, called by reflection for each type.
		foreach (System.Type type in new System.Type[] { typeof(NetworkPlayer), typeof(RagdollHandler), typeof(Sitting), typeof(Holding), typeof(WeaponHandler), typeof(InteractionHandler), typeof(CharacterGearHandler), typeof(DamageEffects), typeof(MovementHandler), typeof(RigidbodyHolder), typeof(PlayerKnockback), typeof(StandingDataHandler), typeof(Standing), typeof(Gravity), typeof(Healing), typeof(Resurection) })
		{
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(root, null);
		}
		// The body chain runs Hip, Torso, Head, Face. Only Torso and Head get rigidbodies, and
		// only Torso gets a collider, 1 by 2 by 1.
		GameObject hip = GameScene.Child(root, "Hip");
		hip.AddComponent<Hip>();
		GameObject torso = GameScene.Child(hip, "Torso");
		torso.AddComponent<Torso>();
		torso.AddComponent<Rigidbody>();
		torso.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
		GameObject head = GameScene.Child(torso, "Head", 0f, 0.8f, 0f);
		head.AddComponent<Head>();
		head.AddComponent<Rigidbody>();
		head.AddComponent<Eyes>();
		GameScene.Child(head, "Face");
		// TabsUnit is an empty child; Program.Main reads its layer after the first frame.
		GameScene.Child(root, "TabsUnit");
		GameScene.Child(root, "HandRight", 0.4f, 0.2f, 0.4f).AddComponent<HandRight>();
		GameScene.Sounds(GameScene.Child(root, "Sounds").AddComponent<Player2dSFX>());
		// The camera rig sits 0.6 above the root. Shake sits between the rig and the camera, so
		// shaking moves the camera relative to the rig, which is the offset Program.Main measures.
		GameObject rig = GameScene.Child(root, "CameraRig", 0f, 0.6f, 0f);
		GameObject shake = GameScene.Child(rig, "Shake");
		shake.AddComponent<PositionShake>();
		GameObject camera = GameScene.Child(shake, "Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<StudioListener>();
		camera.AddComponent<PostProcessingBehaviour>();
		camera.AddComponent<CameraMovement>();
		PlayerCamera playerCamera = camera.AddComponent<PlayerCamera>();
		// Of the three profiles, only the default one has motion blur enabled. All three go into
		// private fields of PlayerCamera by name.
		PostProcessingProfile defaultPost = new PostProcessingProfile();
		defaultPost.motionBlur.enabled = true;
		GameScene.SetField(playerCamera, "defaultPost", defaultPost);
		GameScene.SetField(playerCamera, "uiPost", new PostProcessingProfile());
		GameScene.SetField(playerCamera, "waterPost", new PostProcessingProfile());
		// The teammate stops here. It has no UI wobble, idle view, character preview, curse
		// handler, altar revive handler, player sounds or altar menu.
		if (!local)
		{
			return player;
		}
		// The wobble object starts half a unit to the camera's right, and its target is an anchor
		// one unit in front of the camera.
		CamerUIWobble wobble = GameScene.Child(camera, "UIWobble", 0.5f, 0f, 0f).AddComponent<CamerUIWobble>();
		wobble.target = GameScene.Child(camera, "UIAnchor", 0f, 0f, 1f).transform;
		GameScene.Child(camera, "IdleView").AddComponent<CameraIdleMovement>();
		GameObject preview = GameScene.Child(root, "CharacterPreview");
		preview.AddComponent<UICharacterCamera>();
		preview.AddComponent<CameraRotator>();
		// Three blessing slots, matching the three slot buttons that AltarMenu builds.
		root.AddComponent<CurseHandler>().currentBlessings = new Curse[3];
		root.AddComponent<AltarReviveHandler>();
		GameScene.Sounds(root.AddComponent<PlayerSounds>());
		GameScene.AltarMenu(root);
		return player;
	}

	private static void AltarMenu(GameObject root)
	{
		// The menu lives under the local player's root, so BlessingButton finds it with
		// GetComponentInParent.
		GameObject menuObject = GameScene.Child(root, "BlessingsMenu");
		BlessingsMenu menu = menuObject.AddComponent<BlessingsMenu>();
		GameObject panel = GameScene.Child(menuObject, "Panel");
		menu.menuObject = GameScene.Child(panel, "Menu");
		// The three buttons are created in the order Bless, Cleanse, Revive. That is the order
		// Program.Buttons reads them back in.
		GameScene.SetField(menu, "m_BlessButton", GameScene.Text<Button>(menu.menuObject, "Bless"));
		GameScene.SetField(menu, "m_CleanseButton", GameScene.Text<Button>(menu.menuObject, "Cleanse"));
		GameScene.SetField(menu, "m_ReviveButton", GameScene.Text<Button>(menu.menuObject, "Revive"));
		menu.blessingsObject = GameScene.Child(panel, "Blessings");
		menu.gridObject = GameScene.Child(menu.blessingsObject, "Grid");
		menu.slotsObject = GameScene.Child(panel, "Slots");
		menu.slotsGrid = GameScene.Child(menu.slotsObject, "Grid");
		// Each pass adds one offer button and one slot button. A button's sibling index is the
		// index it reports when clicked, so the creation order fixes offer and slot numbers 0 to
		// 2.
		for (int i = 0; i < 3; i++)
		{
			GameScene.BlessingButtonObject(menu.gridObject, i);
			GameScene.BlessingButtonObject(menu.slotsGrid, i);
		}
		menu.cleanseObject = GameScene.Child(panel, "Cleanse");
		menu.cleanseObject.AddComponent<CleansingMenuUI>();
		menu.reviveObject = GameScene.Child(panel, "Revive");
		menu.reviveObject.AddComponent<RessurcetPlayerMenuUI>();
		GameObject hover = GameScene.Child(panel, "StatsHover");
		menu.blessingStatsHover = hover.AddComponent<BlessingStatsHover>();
		menu.blessingStatsHover.statGrid = GameScene.Child(hover, "Stats").transform;
		// The stat row is a template kept inactive. It has three text children, BaseText, Value
		// and Amount, in that order.
		menu.blessingStatsHover.sourceStat = GameScene.Child(hover, "StatRow");
		menu.blessingStatsHover.sourceStat.SetActive(false);
		foreach (string part in new string[] { "BaseText", "Value", "Amount" })
		{
			GameScene.Text<TextMeshProUGUI>(menu.blessingStatsHover.sourceStat, part);
		}
		// Positive is mostly green and negative mostly red, which is what Program.Row compares to
		// label a row.
		menu.blessingStatsHover.positiveCol = new Color(0.2f, 0.9f, 0.2f);
		menu.blessingStatsHover.negativeCol = new Color(0.9f, 0.2f, 0.2f);
		menu.commonColor = new Color(0.8f, 0.8f, 0.8f);
		menu.rareColor = new Color(0.2f, 0.4f, 1f);
		menu.epicColor = new Color(0.6f, 0.2f, 0.9f);
		menu.legendaryColor = new Color(1f, 0.6f, 0.1f);
	}

	private static void BlessingButtonObject(GameObject grid, int index)
	{
		// Buttons sit 200 units apart along x; for example, index 2 is at x 400.
		GameObject button = GameScene.Child(grid, "Button" + index, index * 200f, 0f, 0f);
		button.AddComponent<Image>();
		button.AddComponent<BlessingButton>();
		// This creates Ball under the button and an Image child named BGRID under Ball.
		GameScene.Text<Image>(GameScene.Child(button, "Ball"), "BGRID");
		GameScene.Text<TextMeshProUGUI>(button, "Rarity");
		GameScene.Text<TextMeshProUGUI>(button, "BlessingName");
	}

	private static GameObject Bullet(GameObject prefabs)
	{
		GameObject bullet = GameScene.Child(prefabs, "Bullet");
		MoveTransform move = bullet.AddComponent<MoveTransform>();
		// The start force is 300 along z, with gravity 9.81. Fire turns the clone so its forward
		// faces the aim point.
		move.startForce = new Vector3(0f, 0f, 300f);
		move.gravity = 9.81f;
		ProjectileHit hit = bullet.AddComponent<ProjectileHit>();
		hit.damage = 20f;
		GameObject blood = GameScene.Child(prefabs, "BloodSplat");
		blood.AddComponent<RemoveAfterSeconds>().seconds = 1f;
		// The first spawn puts the blood splat template at a player hit, turned to the surface
		// normal. The second uses effect ID 0 on a water hit, turned along the bullet's forward.
		hit.spawns = new ProjectileHitSpawn[]
		{
			new ProjectileHitSpawn { onPlayerHit = true, effectID = -1, effectObject = blood, spawnRotation = ProjectileHitSpawn.SpawnRotation.normal },
			new ProjectileHitSpawn { onWaterHit = true, effectID = 0, spawnRotation = ProjectileHitSpawn.SpawnRotation.forward }
		};
		bullet.AddComponent<SpawnerHolder>();
		// A mask of ~0 has every bit set, so every layer is included.
		bullet.AddComponent<BouncyRayCastTrail>().mask = ~0;
		GameScene.Sounds(bullet.AddComponent<BulletHitSfx>());
		// The bullet removes itself three seconds after it appears unless something ends it
		// sooner.
		bullet.AddComponent<RemoveAfterSeconds>().seconds = 3f;
		GameObject mesh = GameScene.Child(bullet, "Mesh");
		GameObject trail = GameScene.Child(bullet, "Trail");
		trail.AddComponent<TrailRenderer>();
		trail.AddComponent<UnparentAndFollow>();
		// The trail's curves map damage from 0 to 100 onto trail width, trail time and bullet
		// size. A 20-damage bullet falls between the keys.
		BulletTrail bulletTrail = trail.AddComponent<BulletTrail>();
		bulletTrail.bullet = mesh;
		bulletTrail.hitEvent = new UnityEvent();
		bulletTrail.minTime = 0.1f;
		bulletTrail.damageToWidthCurve = new AnimationCurve(new Keyframe(0f, 0.05f), new Keyframe(100f, 0.3f));
		bulletTrail.damageToTimeCurve = new AnimationCurve(new Keyframe(0f, 0.5f), new Keyframe(100f, 2f));
		bulletTrail.damageToBulletSizeMultiplierCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(100f, 3f));
		bulletTrail.curve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 0f));
		bulletTrail.gradient = new Gradient { colorKeys = new GradientColorKey[] { new GradientColorKey(new Color(1f, 0.9f, 0.5f), 0f), new GradientColorKey(new Color(1f, 0.9f, 0.5f, 0f), 1f) } };
		bulletTrail.gradient2 = new Gradient { colorKeys = new GradientColorKey[] { new GradientColorKey(new Color(1f, 0.5f, 0.2f, 0.5f), 0f), new GradientColorKey(new Color(1f, 0.5f, 0.2f, 0f), 1f) } };
		return bullet;
	}

	private static BrawlLootSelector Loot(GameObject prefabs)
	{
		GameObject root = GameScene.Root("BrawlLoot");
		BrawlLootSelector selector = root.AddComponent<BrawlLootSelector>();
		GameObject layouts = GameScene.Child(root, "Layouts");
		// Builds three layouts (Team, Team (2) and Solo), each with High, Med, Low and Attach
		// tiers that hold one LootTAG apiece.
		foreach (string layout in new string[] { "Team", "Team (2)", "Solo" })
		{
			GameObject layoutObject = GameScene.Child(layouts, layout);
			foreach (string tier in new string[] { "High", "Med", "Low", "Attach" })
			{
				GameScene.Child(GameScene.Child(layoutObject, tier), "LootTag").AddComponent<LootTAG>();
			}
		}
		// Child 0 is Team and child 2 is Solo. Team (2) is assigned to neither field, and Solo
		// starts inactive.
		selector.teamLootParent = layouts.transform.GetChild(0);
		selector.soloLootParent = layouts.transform.GetChild(2);
		selector.soloLootParent.gameObject.SetActive(false);
		// The first preset has a redo chance of 0 and the second 0.5.
		selector.lootPresets = new BrawlLootPreset[]
		{
			new BrawlLootPreset { highLoots = GameScene.Preset(prefabs, "AK47", "Sniper"), medLoots = GameScene.Preset(prefabs, "Shotgun"), lowLoots = GameScene.Preset(prefabs, "Pistol", "Bandage"), attachLoot = GameScene.Preset(prefabs, "Scope"), redoChance = 0f },
			new BrawlLootPreset { highLoots = GameScene.Preset(prefabs, "Minigun"), medLoots = GameScene.Preset(prefabs, "SMG"), lowLoots = GameScene.Preset(prefabs, "Knife"), attachLoot = GameScene.Preset(prefabs, "Silencer"), redoChance = 0.5f }
		};
		return selector;
	}

	private static LootPreset Preset(GameObject prefabs, params string[] names)
	{
		GameObject[] loot = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Each call creates fresh template children, so the same name used in two presets
			// gives two separate objects.
			loot[i] = GameScene.Child(prefabs, names[i]);
		}
		return new LootPreset { loot = loot };
	}

	private static PointsIntoRoad Roads()
	{
		GameObject root = GameScene.Root("Roads");
		PointsIntoRoad points = root.AddComponent<PointsIntoRoad>();
		points.modularRoad = new ERModularRoad[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject path = GameScene.Child(root, "Path" + i);
			// Path i gets 3 + i points: Path0 has 3 and Path1 has 4. Point k sits at local (10k,
			// 200, 50i); for example, Path1's Point3 is at (30, 200, 50).
			for (int k = 0; k < 3 + i; k++)
			{
				GameScene.Child(path, "Point" + k, k * 10f, 200f, i * 50f);
			}
			// The road objects are created unparented and are never deactivated, unlike the Roads
			// root.
			points.modularRoad[i] = new GameObject("Road" + i).AddComponent<ERModularRoad>();
			// Each road starts with five zero markers, which Program.Main prints after the scene
			// has woken.
			points.modularRoad[i].road.markers.AddRange(new Vector3[] { Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero });
		}
		return points;
	}

	private static CatchPhraseWord[] Words(params string[] words)
	{
		// Wraps each string in a CatchPhraseWord; no arguments give an empty array.
		return System.Array.ConvertAll(words, word => new CatchPhraseWord { word = word });
	}

	/// <summary>
	/// Every reference below is assigned by Build before it returns.
	/// </summary>
	public PhotonServerHandler server;

	public CurseDatabase database;

	public AssignAllStreamers streamers;

	public Player player;

	public Player teamMate;

	public BlessingsMenu menu;

	public GameObject bulletPrefab;

	public GameObject wall;

	public CarPostDeathExplosion car;

	public BrawlLootSelector loot;

	public PointsIntoRoad roads;

	public CatchPhraseBank voices;

	/// <summary>
	/// Its parent also holds Follower, which Program.Main finds through this transform.
	/// </summary>
	public Transform scaleLeader;
}
