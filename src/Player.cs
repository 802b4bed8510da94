/*
 * Holds the player's cached components and wires them up for each instance. Awake builds the
 * inventory and, outside network matches, calls Initialize at once; in network matches Initialize
 * is left to other callers, which must pass whether this instance is the local one. Initialize
 * turns on the audio listener and post-processing only for the local player and records it in the
 * static localPlayer. Start and OnDestroy pair registration with the GangstaModeHandler, and
 * OnDestroy also removes any inventory UI this instance spawned. IsInterface combines three static
 * flags into one check on whether a menu is in use.
 */
using System;
using FMODUnity;
using Landfall.Network;
using UnityEngine;
using UnityEngine.PostProcessing;

public class Player : MonoBehaviour
{
	private void Awake()
	{
		HasControl hasControl = GetComponent<HasControl>();
		// Offline, the HasControl flag decides locality right away; in a network match only the
		// weapon debugger is turned off here.
		if (!PhotonServerConnector.IsNetworkMatch)
		{
			Initialize(local: hasControl.hasControl);
		}
		else if (m_weaponDebugger)
		{
			m_weaponDebugger.enabled = false;
		}
		// The inventory is created on every path, including network matches where Initialize has
		// not run yet.
		m_inventory = new Inventory();
		m_inventory.Initialize(this);
	}

	public void Initialize(bool local) { 
			m_sitting = GetComponent<Sitting>();
			m_interactionHandler = GetComponent<InteractionHandler>();
			m_playerModel = transform.FindChildRecursively("TabsUnit");
			m_playerCamera = GetComponentInChildren<PlayerCamera>(true);
			m_hasControl = GetComponent<HasControl>();
			m_torso = GetComponentInChildren<Torso>();
			m_hip = GetComponentInChildren<Hip>();
			m_holding = GetComponent<Holding>();
			m_weaponDebugger = GetComponent<WeaponDebugger>();
			m_weaponHandler = GetComponent<WeaponHandler>();
			m_healing = GetComponent<Healing>();
			m_characterGearHandler = GetComponent<CharacterGearHandler>();
			m_rightHand = GetComponentInChildren<HandRight>();
			m_head = GetComponentInChildren<Head>();
			m_playerDeath = GetComponent<PlayerDeath>();
			m_studioListener = m_playerCamera.GetComponent<StudioListener>();
			var postProcessing = m_playerCamera.GetComponent<PostProcessingBehaviour>();
			m_player2dSFX = GetComponentInChildren<Player2dSFX>();
			m_resurection = GetComponent<Resurection>();
			m_altarSummon = GetComponent<AltarReviveHandler>();
			m_cameraMovement = GetComponentInChildren<CameraMovement>();
			BlessingMenu = GetComponentInChildren<BlessingsMenu>();

			// Only the local player keeps an active listener and post-processing, so a scene with
			// several players gets one audio listener and one filtered view.
			m_studioListener.enabled = local;
			postProcessing.enabled = local;
			if (local)
			{
				// Puts the head and the model on layer 13, for the local player only.
				m_head.gameObject.SetLayerRecursively(13);
				localPlayer = this;
				m_playerModel.gameObject.layer = 13;
				m_characterCamera = GetComponentInChildren<UICharacterCamera>();
				m_characterCamera.Initialize();
				// The inventory prefab is instantiated only outside the MainMenu scene and only
				// while no InventoryUI instance exists; OnDestroy destroys this copy again.
				if (Application.loadedLevelName != "MainMenu" && InventoryUI.instance == null){
					m_SpawnedInventory = Instantiate(m_inventoryPrefab);
				}
			}
	}

	private void Start()
	{
		// Without an inventory UI the player is never registered with the mode handler.
		if (InventoryUI.instance == null)
		{
			return;
		}
		GlobalInstance<GangstaModeHandler>.Instance.RegisterNewPlayer(this);
	}

	public void LockPlayer()
	{
		AssignAllStreamers assignAllStreamers = UnityEngine.Object.FindObjectOfType<AssignAllStreamers>();
		if (assignAllStreamers)
		{
			assignAllStreamers.AssignToStreamer(m_hip.transform);
			Torso.GetComponent<Rigidbody>().isKinematic = true;
			transform.root.GetComponent<Gravity>().enabled = false;
		}
	}

	private void OnDestroy()
	{
		// Checked first, so unregistration happens only while a handler instance exists.
		if (GlobalInstance<GangstaModeHandler>.HasInstance)
		{
			GlobalInstance<GangstaModeHandler>.Instance.UnregisterPlayer(this);
		}
		if (m_SpawnedInventory != null)
		{
			Destroy(m_SpawnedInventory);
		}
	}

	/// <summary>
	/// True when usingInterface, the minimap or the blessings menu is active; the checks run in
	/// that order and stop at the first hit.
	/// </summary>
	public static bool IsInterface()
	{
		if (usingInterface)
		{
			return true;
		}
		if (MapHandler.isMiniMap)
		{
			return true;
		}
		if (BlessingsMenu.IsOpen)
		{
			return true;
		}
		return false;
	}

	public CharacterStatMods stats;

	public static Player spectatingPlayer;

	public static Player localPlayer;

	[HideInInspector]
	public Inventory m_inventory;

	[HideInInspector]
	public static bool usingInterface;

	[HideInInspector]
	public Sitting m_sitting;

	[HideInInspector]
	public InteractionHandler m_interactionHandler;

	[HideInInspector]
	public PlayerCamera m_playerCamera;

	[HideInInspector]
	public HasControl m_hasControl;

	[HideInInspector]
	public Torso m_torso;

	[HideInInspector]
	public Healing m_healing;

	[HideInInspector]
	public CharacterGearHandler m_characterGearHandler;

	[HideInInspector]
	public HandRight m_rightHand;

	[HideInInspector]
	public Head m_head;

	[HideInInspector]
	public StudioListener m_studioListener;

	[HideInInspector]
	public PlayerDeath m_playerDeath;

	[HideInInspector]
	public Resurection m_resurection;

	[HideInInspector]
	public AltarReviveHandler m_altarSummon;

	private bool m_forceHolster;

	[HideInInspector]
	public Hip m_hip;

	[HideInInspector]
	public Holding m_holding;

	[HideInInspector]
	public GroundPickup m_groundPickup;

	[HideInInspector]
	public WeaponDebugger m_weaponDebugger;

	[HideInInspector]
	public WeaponHandler m_weaponHandler;

	[HideInInspector]
	public CameraMovement m_cameraMovement;

	[field: HideInInspector]
	public BlessingsMenu BlessingMenu { get; private set; }

    public bool ForceHolster
	{
		get
		{
			return this.m_forceHolster;
		}
		set
		{
			// Setting true also switches the weapon handler to the holster slot; setting false
			// only clears the flag and leaves the current weapon as it is.
			if (value)
			{
				this.m_weaponHandler.CurrentWeapon = Pickup.EquipSlots.HolsterSlot;
			}
			this.m_forceHolster = value;
		}
	}

	public Torso Torso
	{
		get
		{
			// Unlike the cached m_torso, this searches the children again on each access.
			return transform.GetComponentInChildren<Torso>();
		}
	}

	public Hip Hip
	{
		get
		{
			// Like Torso, this does a fresh child search on each access instead of using the
			// cached m_hip.
			return transform.GetComponentInChildren<Hip>();
		}
	}

	[SerializeField]
	private GameObject m_SpawnedInventory;

	[SerializeField]
	public Player2dSFX m_player2dSFX;

	public Damagable bodyDamagable;

	public Damagable headDamagable;

	[SerializeField]
	private GameObject m_inventoryPrefab;

	private Transform m_playerModel;

    private UICharacterCamera m_characterCamera;
}
