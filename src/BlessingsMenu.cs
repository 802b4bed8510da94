/*
 * Drives an altar menu with five panels: the main menu, rolled blessing offers, the player's
 * current blessing slots, cleanse and revive. Open shows the root child and enables each action
 * button against its cost. It rolls three random offers on the first open and again after each
 * summon. Choosing a blessing takes two clicks: the first moves to the slots panel, and the second
 * sends the summon with the chosen slot index and the blessing stored on the first click. Summon,
 * cleanse and revive requests go to the PhotonServerHandler with their cost, and then the menu
 * closes.
 */
using System;
using Landfall.Network;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BlessingsMenu : MonoBehaviour
{
	private void Awake()
	{
		// Both handlers are looked up once in the scene; GoToSlots and the three request methods
		// depend on them.
		this.m_CurseHandler = UnityEngine.Object.FindObjectOfType<CurseHandler>();
		this.m_ServerHandler = UnityEngine.Object.FindObjectOfType<PhotonServerHandler>();
	}

	private void Start()
	{
		// Close runs before Init, so the menu root starts hidden; Init then passes this menu to
		// the cleanse and revive panel components.
		this.Close();
		this.Init();
	}

	private void Init()
	{
		this.m_CurseDatabase = CurseDatabase.Instance;
		this.cleanseObject.GetComponent<CleansingMenuUI>().Init(this);
		this.reviveObject.GetComponent<RessurcetPlayerMenuUI>().Init(this);
	}

	private void Update()
	{
		// In the editor, holding O reopens the menu every frame with no altar handler.
		if (Input.GetKey(KeyCode.O) && Application.isEditor)
		{
			this.Open(null);
		}
	}

	/// <summary>
	/// In blessing state, a click only advances to the slots panel. In slots state, the index is
	/// the slot picked, and the summon uses the blessing stored by the previous click.
	/// lastClickedBlessing is overwritten only after the branch, so this order is needed.
	/// </summary>
	public void ClickBlessing(Curse blessing, int clickedBlessingIndex)
	{
		if (this.currentState == BlessingsMenu.CurrentState.blessing)
		{
			this.GoToSlots();
		}
		else if (this.currentState == BlessingsMenu.CurrentState.slots)
		{
			this.ClickedBlessing(clickedBlessingIndex);
			this.Close();
		}
		this.lastClickedBlessing = blessing;
	}

	public void GoToMenu()
	{
		this.GoToObject(this.menuObject);
	}

	public void GoToBlessings()
	{
		this.currentState = BlessingsMenu.CurrentState.blessing;
		this.GoToObject(this.blessingsObject);
		this.PopulateBlessings(this.randomRolledBlessings, this.gridObject);
	}

	public void GoToSlots()
	{
		this.currentState = BlessingsMenu.CurrentState.slots;
		this.GoToObject(this.slotsObject);
		this.PopulateBlessings(this.m_CurseHandler.currentBlessings, this.slotsGrid);
	}

	public void GoToCleanse()
	{
		this.currentState = BlessingsMenu.CurrentState.cleanse;
		this.GoToObject(this.cleanseObject);
	}

	public void GoToRevive()
	{
		this.currentState = BlessingsMenu.CurrentState.revive;
		this.GoToObject(this.reviveObject);
	}

	public void Close()
	{
		BlessingsMenu.IsOpen = false;
		base.transform.GetChild(0).gameObject.SetActive(false);
	}

	public void Open(AltarReviveHandler handler)
	{
		this.m_Handler = handler;
		BlessingsMenu.IsOpen = true;
		this.GoToMenu();
		base.transform.GetChild(0).gameObject.SetActive(true);
		// GoToObject does not change currentState, so it is reset to menu here after the panel
		// switch.
		this.currentState = BlessingsMenu.CurrentState.menu;
		// CheckCosts reads Player.localPlayer, so Open needs a local player to exist.
		this.CheckCosts();
		if (this.m_ShallRollNewBlessings)
		{
			this.RollNewBlessings();
		}
	}

	private void RollNewBlessings()
	{
		this.m_ShallRollNewBlessings = false;
		int offerCount = 3;
		// A new array replaces the old one, and each slot is filled by its own GetRandomBlessing
		// call.
		this.randomRolledBlessings = new Curse[offerCount];
		for (int i = 0; i < offerCount; i++)
		{
			this.randomRolledBlessings[i] = this.m_CurseDatabase.GetRandomBlessing().curse;
		}
	}

	private void CheckCosts()
	{
		// Each button needs the same amount that its request sends.
		int numOfOrbs = Player.localPlayer.m_inventory.GetCountOfItemInInventory(9);
		// Example: holding 2 enables bless and revive, which cost 1, but leaves cleanse disabled,
		// since it costs 3.
		this.m_CleanseButton.interactable = (numOfOrbs >= COST_OF_CLEANSE);
		this.m_BlessButton.interactable = (numOfOrbs >= COST_OF_BLESSING);
		this.m_ReviveButton.interactable = (numOfOrbs >= COST_OF_RESSURECT);
	}

	private void PopulateBlessings(Curse[] blessings, GameObject gridTarget)
	{
		// The loop runs over the grid's children, not the array, so blessings needs at least as
		// many entries as the grid has children. A null entry leaves that child's previous visuals
		// as they were.
		for (int i = 0; i < gridTarget.transform.childCount; i++)
		{
			if (blessings[i] != null)
			{
				// Rarity starts as Common, and Rare or Epic override it; any other rarity value
				// shows Common text and color.
				string text = "Common";
				Color color = this.commonColor;
				if (blessings[i].rarity == Curse.Rarity.Rare)
				{
					text = "Rare";
					color = this.rareColor;
				}
				if (blessings[i].rarity == Curse.Rarity.Epic)
				{
					text = "Epic";
					color = this.epicColor;
				}
				gridTarget.transform.GetChild(i).GetComponent<Image>().color = color;
				// The background grid image takes the rarity color at alpha 0.025, so it is almost
				// transparent.
				gridTarget.transform.GetChild(i).Find("Ball/BGRID").GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.025f);
				gridTarget.transform.GetChild(i).Find("Rarity").GetComponent<TextMeshProUGUI>().text = text;
				gridTarget.transform.GetChild(i).Find("Rarity").GetComponent<TextMeshProUGUI>().color = color;
				gridTarget.transform.GetChild(i).Find("BlessingName").GetComponent<TextMeshProUGUI>().text = blessings[i].curseName;
				gridTarget.transform.GetChild(i).Find("BlessingName").GetComponent<TextMeshProUGUI>().color = color;
				gridTarget.transform.GetChild(i).GetComponent<BlessingButton>().myBlessing = blessings[i];
			}
		}
	}

	private void ClickedBlessing(int clickedBlessingIndex)
	{
		// Setting the flag makes the next Open roll fresh offers.
		this.m_ServerHandler.ClientRequestSummonBlessing(clickedBlessingIndex, this.lastClickedBlessing, COST_OF_BLESSING);
		this.m_ShallRollNewBlessings = true;
		this.Close();
	}

	public void ClickedTeamMate(TABGPlayerClient player)
	{
		this.m_ServerHandler.ClientRequestRespawnTeamMate(player, COST_OF_RESSURECT);
		this.Close();
	}

	public void ClickedCleanse(Curse curseToCleanse)
	{
		this.m_ServerHandler.ClientRequestCleanseCurse(curseToCleanse, COST_OF_CLEANSE);
		this.Close();
	}

	private void GoToObject(GameObject menu)
	{
		// The hover panel is hidden on every switch, and all five panels are turned off before the
		// target is shown, so exactly one stays visible.
		this.EndHover();
		this.menuObject.SetActive(false);
		this.slotsObject.SetActive(false);
		this.reviveObject.SetActive(false);
		this.blessingsObject.SetActive(false);
		this.cleanseObject.SetActive(false);
		menu.SetActive(true);
	}

	internal void StartHover(Curse myBlessing, GameObject clickedButton)
	{
		this.blessingStatsHover.gameObject.SetActive(true);
		// The hover panel is placed at the hovered button's position before its rows are rebuilt.
		this.blessingStatsHover.transform.position = clickedButton.transform.position;
		this.blessingStatsHover.ShowStats(myBlessing);
	}

	internal void EndHover()
	{
		this.blessingStatsHover.gameObject.SetActive(false);
	}

	private const int COST_OF_BLESSING = 1;

	private const int COST_OF_CLEANSE = 3;

	private const int COST_OF_RESSURECT = 1;

	/// <summary>
	/// Static and shared by every instance: Open sets it true and Close sets it false.
	/// </summary>
	public static bool IsOpen;

	[SerializeField]
	private Transform m_CleansingGrid;

	public BlessingsMenu.CurrentState currentState;

	public GameObject menuObject;

	public GameObject blessingsObject;

	public GameObject slotsObject;

	public GameObject reviveObject;

	public GameObject cleanseObject;

	public BlessingStatsHover blessingStatsHover;

	private AltarReviveHandler m_Handler;

	private CurseHandler m_CurseHandler;

	/// <summary>
	/// Starts true so that the first Open rolls offers.
	/// </summary>
	private bool m_ShallRollNewBlessings = true;

	private PhotonServerHandler m_ServerHandler;

	private CurseDatabase m_CurseDatabase;

	/// <summary>
	/// RollNewBlessings fills it with three entries, and GoToBlessings displays them.
	/// </summary>
	public Curse[] randomRolledBlessings;

	public Color commonColor;

	public Color rareColor;

	public Color epicColor;

	public Color legendaryColor;

	[SerializeField]
	private Button m_BlessButton;

	[SerializeField]
	private Button m_CleanseButton;

	[SerializeField]
	private Button m_ReviveButton;

	private Curse lastClickedBlessing;

	public GameObject gridObject;

	public GameObject slotsGrid;

	public enum CurrentState
	{
		menu,
		blessing,
		slots,
		cleanse,
		revive
	}
}
