using System;
using Landfall.Network;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Altar menu. The first child holds the panels for offers, slot choice, cleansing and reviving,
/// each paid with inventory item 9.
/// </summary>
public class BlessingsMenu : MonoBehaviour
{
	private void Awake()
	{
		this.m_CurseHandler = UnityEngine.Object.FindObjectOfType<CurseHandler>();
		this.m_ServerHandler = UnityEngine.Object.FindObjectOfType<PhotonServerHandler>();
	}

	private void Start()
	{
		// Hides the panel before Init so the menu starts closed.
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
		// Editor-only shortcut that opens the menu with no revive handler.
		if (Input.GetKey(KeyCode.O) && Application.isEditor)
		{
			this.Open(null);
		}
	}

	/// <summary>
	/// Buying takes two clicks. In the offers state a click only switches to the slot grid. In the
	/// slots state the click sends the request with the blessing remembered from the first click.
	/// lastClickedBlessing is assigned after the branch so the slot click does not overwrite it
	/// before sending. In other states the click is only recorded.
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
		// The slot grid lists the blessings the player already holds, and the clicked index is
		// sent with the request.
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
		// Only the first child is hidden. This object stays active, so Update keeps running.
		BlessingsMenu.IsOpen = false;
		base.transform.GetChild(0).gameObject.SetActive(false);
	}

	public void Open(AltarReviveHandler handler)
	{
		this.m_Handler = handler;
		BlessingsMenu.IsOpen = true;
		this.GoToMenu();
		base.transform.GetChild(0).gameObject.SetActive(true);
		this.currentState = BlessingsMenu.CurrentState.menu;
		// Costs are checked on every open, so the buttons reflect the current inventory.
		this.CheckCosts();
		// Offers are rerolled only after a blessing was bought, so closing and reopening shows the
		// same three.
		if (this.m_ShallRollNewBlessings)
		{
			this.RollNewBlessings();
		}
	}

	private void RollNewBlessings()
	{
		this.m_ShallRollNewBlessings = false;
		// The offers grid indexes into this array, so it can have at most three buttons.
		int offerCount = 3;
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
		this.m_CleanseButton.interactable = (numOfOrbs >= COST_OF_CLEANSE);
		this.m_BlessButton.interactable = (numOfOrbs >= COST_OF_BLESSING);
		this.m_ReviveButton.interactable = (numOfOrbs >= COST_OF_RESSURECT);
	}

	private void PopulateBlessings(Curse[] blessings, GameObject gridTarget)
	{
		// The array needs at least as many entries as the grid has children. Null entries leave
		// that button unchanged.
		for (int i = 0; i < gridTarget.transform.childCount; i++)
		{
			if (blessings[i] != null)
			{
				string text = "Common";
				Color color = this.commonColor;
				// Any rarity other than Rare or Epic is shown as Common.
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
				// The background grid takes the rarity colour at 2.5% alpha.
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
		// Hides the hover and every panel before showing the target, so only one panel is active
		// at a time.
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
		// The hover panel is placed at the hovered button's position.
		this.blessingStatsHover.transform.position = clickedButton.transform.position;
		this.blessingStatsHover.ShowStats(myBlessing);
	}

	internal void EndHover()
	{
		this.blessingStatsHover.gameObject.SetActive(false);
	}

	// Token: 0x0400034A RID: 842
	private const int COST_OF_BLESSING = 1;

	// Token: 0x0400034B RID: 843
	private const int COST_OF_CLEANSE = 3;

	// Token: 0x0400034C RID: 844
	private const int COST_OF_RESSURECT = 1;

	// Token: 0x0400034D RID: 845
	public static bool IsOpen;

	// Token: 0x0400034E RID: 846
	[SerializeField]
	private Transform m_CleansingGrid;

	// Token: 0x0400034F RID: 847
	public BlessingsMenu.CurrentState currentState;

	// Token: 0x04000350 RID: 848
	public GameObject menuObject;

	// Token: 0x04000351 RID: 849
	public GameObject blessingsObject;

	// Token: 0x04000352 RID: 850
	public GameObject slotsObject;

	// Token: 0x04000353 RID: 851
	public GameObject reviveObject;

	// Token: 0x04000354 RID: 852
	public GameObject cleanseObject;

	// Token: 0x04000355 RID: 853
	public BlessingStatsHover blessingStatsHover;

	// Token: 0x04000356 RID: 854
	private AltarReviveHandler m_Handler;

	// Token: 0x04000357 RID: 855
	private CurseHandler m_CurseHandler;

	// Token: 0x04000358 RID: 856
	private bool m_ShallRollNewBlessings = true;

	// Token: 0x04000359 RID: 857
	private PhotonServerHandler m_ServerHandler;

	// Token: 0x0400035A RID: 858
	private CurseDatabase m_CurseDatabase;

	// Token: 0x0400035B RID: 859
	public Curse[] randomRolledBlessings;

	// Token: 0x0400035C RID: 860
	public Color commonColor;

	// Token: 0x0400035D RID: 861
	public Color rareColor;

	// Token: 0x0400035E RID: 862
	public Color epicColor;

	// Token: 0x0400035F RID: 863
	public Color legendaryColor;

	// Token: 0x04000360 RID: 864
	[SerializeField]
	private Button m_BlessButton;

	// Token: 0x04000361 RID: 865
	[SerializeField]
	private Button m_CleanseButton;

	// Token: 0x04000362 RID: 866
	[SerializeField]
	private Button m_ReviveButton;

	// Token: 0x04000363 RID: 867
	private Curse lastClickedBlessing;

	// Token: 0x04000364 RID: 868
	public GameObject gridObject;

	// Token: 0x04000365 RID: 869
	public GameObject slotsGrid;

	// Token: 0x0200013F RID: 319
	public enum CurrentState
	{
		// Token: 0x04000447 RID: 1095
		menu,
		// Token: 0x04000448 RID: 1096
		blessing,
		// Token: 0x04000449 RID: 1097
		slots,
		// Token: 0x0400044A RID: 1098
		cleanse,
		// Token: 0x0400044B RID: 1099
		revive
	}
}
