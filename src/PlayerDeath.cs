/*
 * Tracks one player's health and its alive, downed and dead states. Damage enters through
 * TakeDamage, which scales it, plays local feedback, subtracts it from health and, offline, calls
 * Kill at zero; Kill first downs the player, and only a forced later call kills. Healing and
 * regeneration go through SyncNetworkHealth and the NetworkPlayer instead of writing health
 * directly, while SetAliveState and AssignNewHealth apply states pushed in from outside. Timed
 * immunity, a once-per-frame kill guard and damage listeners are kept as private state.
 */
using System;
using System.Collections;
using Landfall.Network;
using UnityEngine;
using UnityEngine.Events;

public class PlayerDeath : MonoBehaviour
{
	private void Awake()
	{
		// Stored in a static field, so every PlayerDeath shares the value written by the most
		// recent Awake.
		m_IsNetworkMatch = PhotonServerConnector.IsNetworkMatch;
	}

	private void Start()
	{
		Player2dSFX player2dSFX = GetComponentInChildren<Player2dSFX>();
		if (player2dSFX)
		{
			// Each hit reported by the player's SFX component feeds DoDamage, which turns it into
			// life steal.
			player2dSFX.hitmarkAction += DoDamage;
		}
		sitting = GetComponent<Sitting>();
		damageEffects = GetComponent<DamageEffects>();
		ragdoll = GetComponent<RagdollHandler>();
		standing = GetComponent<Standing>();
		hip = GetComponentInChildren<Hip>().transform;
		hasControll = GetComponent<HasControl>();
		holding = GetComponent<Holding>();
		shake = transform.root.GetComponentInChildren<PositionShake>();
		player = GetComponent<Player>();
		m_netPlayer = GetComponent<NetworkPlayer>();
		if (InventoryUI.instance != null)
		{
			Downedtexttag downedTextTag = InventoryUI.instance.GetComponentInChildren<Downedtexttag>();
			if (downedTextTag != null)
			{
				m_downedEffect = downedTextTag.GetComponent<SendImpulse>();
			}
		}
		SFX = GetComponentInChildren<Player2dSFX>();
		eyes = GetComponentInChildren<Eyes>(true);
	}

	private void DoDamage(Vector3 hitPos, float dmg, float multiplier)
	{
		// Example: dmg 40 with lifeStealAdd 0.1 heals 4, before Heal divides it by the health
		// multiplier.
		if (player.stats.lifeStealAdd > 0f)
		{
			Heal(dmg * player.stats.lifeStealAdd);
		}
	}

	public void Heal(float healing)
	{
		// A player at or above 100 gets neither particles nor a health request.
		if (health >= 100f)
		{
			return;
		}
		if (health < 100f && healingPart != null)
		{
			// The cast binds before the multiply: healing 2.7 emits (int)2.7 * 3 = 6 particles.
			healingPart.Emit((int)healing * 3);
		}
		healing /= player.stats.healthMultiplier;
		Debug.Log("Health Before reg: " + health);
		// Health itself is not written here; without a NetworkPlayer the request goes nowhere and
		// health stays the same.
		SyncNetworkHealth(health + healing);
	}

	private void Update()
	{
		if (isDown && !dead)
		{
			downDmgCounter += Time.deltaTime;
			// Offline, a downed player whose health runs out is killed with force, which lets Kill
			// go past the downed step into Die.
			if (health <= 0f && !m_IsNetworkMatch)
			{
				Kill(true);
				if (m_netPlayer)
				{
					m_netPlayer.DieLocal();
				}
			}
		}
		if (player && player == Player.localPlayer && player.stats.regenerationAdd > 0f)
		{
			regCounter += Time.deltaTime;
			// Heals once each time more than a second has built up; the counter resets to zero, so
			// any time past one second is dropped.
			if (regCounter > 1f)
			{
				regCounter = 0f;
				Heal(player.stats.regenerationAdd);
			}
		}
		if (terminalState && muscleFunction > 0f)
		{
			muscleFunction -= Time.deltaTime * 1f;
		}
	}

	public void AddOnDamageEvent(Action<Vector3, ForceWrapper, byte> a)
	{
		m_OnDamageEvent += a;
	}

	public void MakeImmuneFor(float time)
	{
		StartCoroutine(ImmuneCounterCoroutine(time));
	}

	/// <summary>
	/// With overlapping calls, immunity lasts until the last of them finishes.
	/// </summary>
	private IEnumerator ImmuneCounterCoroutine(float time)
	{
		m_ImmuneCount++;
		m_Immune = true;
		yield return new WaitForSeconds(time);
		m_Immune = --m_ImmuneCount > 0;
		yield break;
	}

	public void TakeDamage(Vector3 damage, Vector3 hitPoint, bool downDamage = false, Rigidbody hitRig = null, bool shouldDamageTimer = false, bool dealSelfDamage = false, ForceWrapper wrapper = null, NetworkOwner netOwner = null)
	{
		// Parsed as (local and networked and neither down nor self damage) or immune: a locally
		// controlled networked player ignores ordinary hits here, and immunity blocks every call.
		if (hasControll.hasControl && m_IsNetworkMatch && !downDamage && !dealSelfDamage || m_Immune)
		{
			return;
		}
		if (m_IsNetworkMatch && ClientGameHandler.CurrentGameState != GameState.Started)
		{
			return;
		}
		// Example: a 20-unit hit on a downed player becomes 20 × 0.15 × 0.65 = 1.95 before the
		// health multiplier; on a standing player it is 13.
		if (isDown)
		{
			damage *= 0.15f;
		}
		damage *= globalDmgMultiplier;
		damage /= player.stats.healthMultiplier;
		// The fall check uses the scaled damage, so the raw hit must be well above 60 to trigger
		// it.
		if (damage.magnitude > 60f)
		{
			ragdoll.Fall(0.2f);
		}
		if (hasControll.hasControl)
		{
			if (isDown)
			{
				if (dealSelfDamage)
				{
					Debug.LogError("Local player should have killed himself now accidently when downed! Did it work?");
					return;
				}
			}
			if (shake)
			{
				// A zero position makes PositionShake apply its full multiplier.
				shake.AddShakeWorld(damage * 0.2f, 0.7f, Vector3.zero);
			}
			if (downDamage && hasControll && hasControll.hasControl)
			{
				if (m_downedEffect)
				{
					m_downedEffect.Pulse();
				}
				if (hasControll.hasControl)
				{
					damageEffects.TakeDamage(damage * 10f, true);
				}
			}
			else
			{
				if (hasControll.hasControl)
				{
					damageEffects.TakeDamage(damage, false);
				}
				if (SFX)
				{
					SFX.TakeDamage();
				}
			}
		}
		eyes.Blink();
		if (TakeDamageAction != null)
		{
			TakeDamageAction(damage, hitPoint, downDamage, hitRig);
		}
		MovementHandler movementHandler = GetComponent<MovementHandler>();
		if (movementHandler != null)
		{
			movementHandler.TakeMovementDamage(damage.magnitude * 0.3f);
		}
		if (shouldDamageTimer)
		{
			health -= damage.magnitude;
		}
		else
		{
			health -= damage.magnitude;
		}
		// Offline, reaching zero calls Kill(false), which downs a standing player; a downed player
		// is only killed by the forced call in Update.
		if (health <= 0f)
		{
			if (SFX)
			{
				SFX.PlayHeartBeat();
			}
			if (!PhotonServerConnector.IsNetworkMatch)
			{
				Kill(false);
			}
		}
		if (m_OnDamageEvent != null)
		{
			if (wrapper == null)
			{
				// Listeners always get a wrapper; byte.MaxValue fills its missing fields and also
				// stands for "no owner" below.
				wrapper = new ForceWrapper(Vector3.zero, byte.MaxValue, byte.MaxValue);
			}
			byte ownerID = (netOwner == null) ? byte.MaxValue : netOwner.OwnerID;
			m_OnDamageEvent(damage, wrapper, ownerID);
		}
	}

	private IEnumerator DontDieWhenDeadBecauseHealthShit()
	{
		// Clears the kill guard at the end of the frame, so only one Kill per frame gets through.
		yield return new WaitForEndOfFrame();
		m_iDiedThisFrame = false;
		yield break;
	}

	public void SetAliveState(bool setDead, bool setDown, float setHealth)
	{
		if (dead != setDead)
		{
			// Runs only when the dead flag flips: the current weapon is assigned to itself, and
			// armor and helmet are re-attached from the inventory before the new state is stored.
			player.m_weaponHandler.CurrentWeapon = player.m_weaponHandler.CurrentWeapon;
			Pickup armor = player.m_inventory.GetEquipmentInSlot(Pickup.EquipSlots.ArmorSlot);
			if (armor)
			{
				player.m_characterGearHandler.AttachGear(armor.GetComponent<GearPickup>().gear);
			}
			Pickup helmet = player.m_inventory.GetEquipmentInSlot(Pickup.EquipSlots.HeadSlot);
			if (helmet)
			{
				player.m_characterGearHandler.AttachGear(helmet.GetComponent<GearPickup>().gear);
			}
		}
		health = setHealth;
		dead = setDead;
		isDown = setDown;
		ragdoll.notRagdollMultiplier = 1f;
		ragdoll.timeToFall = -1f;
	}

	private void Die(bool force = false)
	{
		// Without force nothing happens, so the weapon slots, gear and dead flag change only on a
		// forced kill.
		if (dead || !force)
		{
			return;
		}
		Debug.Log("Actually killing player!");
		// The pickups of all three weapon slots are destroyed before health is set to zero.
		GameObject equipmentPickup = player.m_inventory.GetEquipmentPickup(Pickup.EquipSlots.WeaponSlot01);
		if (equipmentPickup)
		{
			UnityEngine.Object.Destroy(equipmentPickup);
		}
		equipmentPickup = player.m_inventory.GetEquipmentPickup(Pickup.EquipSlots.WeaponSlot02);
		if (equipmentPickup)
		{
			UnityEngine.Object.Destroy(equipmentPickup);
		}
		equipmentPickup = player.m_inventory.GetEquipmentPickup(Pickup.EquipSlots.WeaponSlot03);
		if (equipmentPickup)
		{
			UnityEngine.Object.Destroy(equipmentPickup);
		}
		health = 0f;
		player.m_characterGearHandler.RemoveGear(Gear.GearType.ARMOR);
		player.m_characterGearHandler.RemoveGear(Gear.GearType.HELMET);
		if (player == Player.localPlayer)
		{
			damageEffects.TakeDamage(Vector3.up * 50f, true);
			if (SFX)
			{
				SFX.TakeDamage();
				SFX.Die();
			}
			InventoryUI.instance.PlayLockoutScreen(UILockedOutScreen.LockedDoorMode.Death, 2f);
		}
		dead = true;
		ragdoll.notRagdollMultiplier = 0f;
		gameObject.FetchComponent<RemoveAfterSeconds>().seconds = 10f;
		sitting.GetOut();
	}

	public void Kill(bool networkForce = false)
	{
		// The guard is set before any other check, so even a call that returns early below blocks
		// further calls in this frame.
		if (m_iDiedThisFrame)
		{
			return;
		}
		m_iDiedThisFrame = true;
		StartCoroutine(DontDieWhenDeadBecauseHealthShit());
		if (player && player.m_holding)
		{
			player.m_holding.isGMode = false;
		}
		if (dead)
		{
			return;
		}
		debugDeathEvent.Invoke();
		// The first kill downs the player and returns; a later forced kill on a downed player
		// reaches Die.
		if (!isDown)
		{
			GetDowned();
			return;
		}
		if (isDown)
		{
			Die(networkForce);
		}
	}

	public void GetDowned()
	{
		if (player == Player.localPlayer)
		{
			InventoryUI.SetState(false);
			// The weapon in slot one is stripped of attachments and dropped when teammates are
			// still up or the match is offline; only in those cases is slot one then selected.
			if ((m_netPlayer && m_netPlayer.GetVeryAliveTeamMateCount() > 0) || !PhotonServerConnector.IsNetworkMatch)
			{
				Pickup equipmentInSlot = player.m_inventory.GetEquipmentInSlot(Pickup.EquipSlots.WeaponSlot01);
				if (equipmentInSlot)
				{
					player.m_inventory.RemoveAllAttatchmentsFromSlot(Pickup.EquipSlots.WeaponSlot01);
					player.m_interactionHandler.Drop(equipmentInSlot.m_itemIndex, 1, true, Pickup.EquipSlots.WeaponSlot01, false, false);
				}
				player.m_weaponHandler.CurrentWeapon = Pickup.EquipSlots.WeaponSlot01;
			}
		}
		isDown = true;
		ragdoll.Fall(2f);
		// With living teammates in a network match, the downed player gets 300 health to lose
		// before dying.
		if (PhotonServerConnector.IsNetworkMatch && m_netPlayer && m_netPlayer.GetVeryAliveTeamMateCount() > 0 && PhotonServerConnector.IsNetworkMatch)
		{
			health = 300f;
		}
	}

	public void Ressurect()
	{
		// A revived player stands up with 15 health.
		health = 15f;
		isDown = false;
		dead = false;
		ragdoll.notRagdollMultiplier = 1f;
		isBeingHelpedUp = false;
	}

	public void DamagePlayer(float dmg, Vector3 dir)
	{
		// Gives feedback only and never changes health. Example: dmg 90 in any direction exceeds
		// 80 and makes the ragdoll fall.
		Vector3 damage = dir.normalized * dmg;
		if (hasControll.hasControl || hasControll.hasVisualControl)
		{
			damageEffects.TakeDamage(damage, false);
			if (SFX)
			{
				SFX.TakeDamage();
			}
			if (isDown && m_downedEffect)
			{
				m_downedEffect.Pulse();
			}
		}
		if (damage.magnitude > 80f)
		{
			ragdoll.Fall(0.5f);
		}
		eyes.Blink();
		if (TakeDamageAction != null)
		{
			TakeDamageAction(damage, Vector3.zero, false, null);
		}
	}

	public void AssignNewHealth(float newHealth)
	{
		health = newHealth;
		// Example: 150 becomes 100 and -5 becomes -1.
		health = Mathf.Clamp(health, -1f, 100f);
	}

	public void SyncNetworkHealth(float newHealth)
	{
		Debug.Log("Requestring to set health to " + newHealth.ToString("F0"));
		if (m_netPlayer != null)
		{
			m_netPlayer.RequestNewHealthState(newHealth);
		}
	}

	/// <summary>
	/// After the delay, delivers the damage as down damage with the damage-timer flag set.
	/// </summary>
	private IEnumerator DelayDamage(Vector3 damage, float delay)
	{
		yield return new WaitForSeconds(delay);
		TakeDamage(damage, Vector3.zero, true, null, true, false, null, null);
		yield break;
	}

	public bool dead;

	private bool isFrozen;

	public bool terminalState;

	public float muscleFunction = 1f;

	public float health = 100f;

	private DamageEffects damageEffects;

	/// <summary>
	/// Scales every hit taken through TakeDamage, across all instances.
	/// </summary>
	public static float globalDmgMultiplier = 0.65f;

	private RagdollHandler ragdoll;

	private Transform hip;

	private HasControl hasControll;

	private Holding holding;

	public bool isDown;

	public bool isBeingHelpedUp;

	public float secondsOfDownLeft;

	private float downDmgCounter;

	private PositionShake shake;

	private Player player;

	private SendImpulse m_downedEffect;

	public UnityEvent debugDeathEvent;

	private Player2dSFX SFX;

	private NetworkPlayer m_netPlayer;

	private Eyes eyes;

	public TimeHandler.TimeTransition downTimeCurve;

	private Standing standing;

	private static bool m_IsNetworkMatch;

	private Sitting sitting;

	public ParticleSystem healingPart;

	private float regCounter;

	private Action<Vector3, ForceWrapper, byte> m_OnDamageEvent;

	private bool m_Immune;

	private int m_ImmuneCount;

	public Action<Vector3, Vector3, bool, Rigidbody> TakeDamageAction;

	private bool m_iDiedThisFrame;
}
