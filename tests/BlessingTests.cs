/*
 * xUnit tests that drive the altar's blessing menu in a scene built by Play.Scene with a given
 * count. Each test opens the menu through the player's altar, often puts chosen offers into
 * randomRolledBlessings, and buys by clicking the offer grid and then the slots grid with
 * Play.Click. It then checks the player's held items through Play.Held, the stats, the count of
 * inventory item 9, and the menu's state and buttons. Objects destroyed along the way read as null
 * only after Play.Frames, because Destroy takes effect at the end of a frame.
 */
using System.Linq;
using Landfall.Network;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class BlessingTests
{
	/// <summary>
	/// Replaces the rolled offers with the named ones before the offer page is shown, so the grid
	/// buttons show exactly these.
	/// </summary>
	private static GameScene OpenOffers(int orbs, params string[] offers)
	{
		GameScene scene = Play.Scene(orbs);
		scene.player.m_altarSummon.UseAltar();
		scene.menu.randomRolledBlessings = offers.Select(name => Play.Blessing(scene, name)).ToArray();
		scene.menu.GoToBlessings();
		return scene;
	}

	/// <summary>
	/// Puts the one offer at grid index 0, with the other two offers null, then clicks it and the
	/// given slot.
	/// </summary>
	private static void Buy(GameScene scene, string offer, int slot)
	{
		scene.player.m_altarSummon.UseAltar();
		scene.menu.randomRolledBlessings = new Curse[] { Play.Blessing(scene, offer), null, null };
		scene.menu.GoToBlessings();
		Play.Click(scene.menu.gridObject, 0);
		Play.Click(scene.menu.slotsGrid, slot);
	}

	private static string Text(Transform button, string child)
	{
		return button.Find(child).GetComponent<TextMeshProUGUI>().text;
	}

	/// <summary>
	/// With 2 in the count, Bless and Revive are enabled and Cleanse is not. All three rolled
	/// offers come from the database's blessings. After Close, holding O in the editor reopens the
	/// menu within a frame, and the same offer array comes back because nothing was bought.
	/// </summary>
	[Fact]
	public void OpenChecksCostsAndKeepsTheOffersUntilAPurchase()
	{
		GameScene scene = Play.Scene(2);
		scene.player.m_altarSummon.UseAltar();
		Assert.True(BlessingsMenu.IsOpen && scene.menu.menuObject.activeInHierarchy);
		Assert.Equal(new bool[] { true, false, true }, new string[] { "Bless", "Cleanse", "Revive" }.Select(name => scene.menu.menuObject.transform.Find(name).GetComponent<Button>().interactable));
		Curse[] offers = scene.menu.randomRolledBlessings;
		Assert.Equal(3, offers.Count(offer => scene.database.blessings.Any(entry => entry.curse == offer)));
		scene.menu.Close();
		Application.isEditor = true;
		Input.heldKeys.Add(KeyCode.O);
		Play.Frames(1);
		Assert.True(BlessingsMenu.IsOpen);
		Assert.Same(offers, scene.menu.randomRolledBlessings);
	}

	/// <summary>
	/// Vampire bought into slot 2 is parented to the player, adds 0.5 lifesteal and drops item 9
	/// from 6 to 5. The next UseAltar rolls a new array. A later Lucky Charm in slot 0 leaves the
	/// lifesteal and the health multiplier of 1 unchanged.
	/// </summary>
	[Fact]
	public void BuyPutsTheOfferUnderThePlayerAndTheNextOpenRollsAgain()
	{
		GameScene scene = BlessingTests.OpenOffers(6, "Glass Body", "Vampire", "Lucky Charm");
		Play.Click(scene.menu.gridObject, 1);
		Play.Click(scene.menu.slotsGrid, 2);
		Curse held = Play.Held(scene, 2);
		Assert.Equal("Vampire", held.curseName);
		Assert.Same(scene.player.transform, held.transform.parent);
		Assert.Equal(0.5f, scene.player.stats.lifeStealAdd);
		Assert.Equal(5, scene.player.m_inventory.GetCountOfItemInInventory(9));
		Assert.False(BlessingsMenu.IsOpen);
		Curse[] offers = scene.menu.randomRolledBlessings;
		scene.player.m_altarSummon.UseAltar();
		Assert.NotSame(offers, scene.menu.randomRolledBlessings);
		scene.menu.GoToSlots();
		Assert.Equal("Vampire", BlessingTests.Text(scene.menu.slotsGrid.transform.GetChild(2), "BlessingName"));
		BlessingTests.Buy(scene, "Lucky Charm", 0);
		Assert.Equal(0.5f, scene.player.stats.lifeStealAdd);
		Assert.Equal(1f, scene.player.stats.healthMultiplier);
	}

	/// <summary>
	/// An offer click only moves to the slots state. Glass Body bought over Vampire removes
	/// Vampire's lifesteal and sets a 0.5 health multiplier, and Vampire reads as null after a
	/// frame. A grid click before GoToBlessings keeps the menu state and takes nothing, so two
	/// purchases from 6 leave 4.
	/// </summary>
	[Fact]
	public void ASlotClickBuysTheOfferClickedFirstAndReleasesWhatTheSlotHeld()
	{
		GameScene scene = BlessingTests.OpenOffers(6, "Glass Body", "Vampire", "Lucky Charm");
		Play.Click(scene.menu.gridObject, 1);
		Assert.Equal(BlessingsMenu.CurrentState.slots, scene.menu.currentState);
		Assert.Null(Play.Held(scene, 0));
		Play.Click(scene.menu.slotsGrid, 0);
		Curse vampire = Play.Held(scene, 0);
		BlessingTests.Buy(scene, "Glass Body", 0);
		Assert.Equal("Glass Body", Play.Held(scene, 0).curseName);
		Assert.Equal(0f, scene.player.stats.lifeStealAdd);
		Assert.Equal(0.5f, scene.player.stats.healthMultiplier);
		Play.Frames(1);
		Assert.True(vampire == null);
		scene.player.m_altarSummon.UseAltar();
		Play.Click(scene.menu.gridObject, 2);
		Assert.Equal(BlessingsMenu.CurrentState.menu, scene.menu.currentState);
		Assert.Equal(4, scene.player.m_inventory.GetCountOfItemInInventory(9));
	}

	/// <summary>
	/// A second Vampire aimed at slot 1 stacks on slot 0 instead. Slot 1 stays empty and lifesteal
	/// stays 0.5, but the count still falls to 4.
	/// </summary>
	[Fact]
	public void AKindAlreadyHeldGetsAStackInsteadOfASlot()
	{
		GameScene scene = BlessingTests.OpenOffers(6, "Vampire", "Vampire", "Vampire");
		Play.Click(scene.menu.gridObject, 0);
		Play.Click(scene.menu.slotsGrid, 0);
		Curse held = Play.Held(scene, 0);
		BlessingTests.Buy(scene, "Vampire", 1);
		Assert.Same(held, Play.Held(scene, 0));
		Assert.Null(Play.Held(scene, 1));
		Assert.Equal(0.5f, scene.player.stats.lifeStealAdd);
		Assert.Equal(4, scene.player.m_inventory.GetCountOfItemInInventory(9));
	}

	/// <summary>
	/// Glass Body, Vampire and Second Wind show Common, Rare and Epic in the matching colours, with
	/// 0.025 alpha on Ball/BGRID. When the later offers are null, the second button keeps the
	/// Vampire name from the earlier fill.
	/// </summary>
	[Fact]
	public void OffersShowTheirRarityWordAndColourWithLegendaryAsCommon()
	{
		GameScene scene = BlessingTests.OpenOffers(6, "Glass Body", "Vampire", "Second Wind");
		Color[] colours = { scene.menu.commonColor, scene.menu.rareColor, scene.menu.epicColor };
		string[] words = { "Common", "Rare", "Epic" };
		for (int i = 0; i < 3; i++)
		{
			Transform button = scene.menu.gridObject.transform.GetChild(i);
			Assert.Equal(words[i], BlessingTests.Text(button, "Rarity"));
			Assert.Equal(colours[i], button.GetComponent<Image>().color);
			Assert.Equal(0.025f, button.Find("Ball/BGRID").GetComponent<Image>().color.a);
		}
		scene.menu.randomRolledBlessings = new Curse[] { Play.Blessing(scene, "Lucky Charm"), null, null };
		scene.menu.GoToBlessings();
		Assert.Equal("Common", BlessingTests.Text(scene.menu.gridObject.transform.GetChild(0), "Rarity"));
		Assert.Equal(scene.menu.commonColor, scene.menu.gridObject.transform.GetChild(0).GetComponent<Image>().color);
		Assert.Equal("Vampire", BlessingTests.Text(scene.menu.gridObject.transform.GetChild(1), "BlessingName"));
	}

	/// <summary>
	/// The hover moves to the entered button and lists Lifesteal in the positive colour. After
	/// entering button 0, the old rows are gone only after a frame, leaving Glass Body's two rows.
	/// </summary>
	[Fact]
	public void HoverShowsOneTintedRowPerStatAtTheButtonAndClearsTheOld()
	{
		GameScene scene = BlessingTests.OpenOffers(6, "Glass Body", "Vampire", "Lucky Charm");
		BlessingStatsHover hover = scene.menu.blessingStatsHover;
		Play.Button(scene.menu.gridObject, 1).OnPointerEnter(new PointerEventData());
		Assert.Equal(scene.menu.gridObject.transform.GetChild(1).position, hover.transform.position);
		Transform row = hover.statGrid.GetChild(0);
		Assert.Equal("Lifesteal", BlessingTests.Text(row, "BaseText"));
		Assert.Equal(hover.positiveCol, row.Find("Amount").GetComponent<TextMeshProUGUI>().color);
		Play.Button(scene.menu.gridObject, 0).OnPointerEnter(new PointerEventData());
		Play.Frames(1);
		Assert.Equal(new string[] { "-50%", "orb" }, Enumerable.Range(0, 2).Select(i => BlessingTests.Text(hover.statGrid.GetChild(i), "Amount")));
		Assert.Equal(2, hover.statGrid.childCount);
		Assert.Equal(hover.negativeCol, hover.statGrid.GetChild(0).Find("Amount").GetComponent<TextMeshProUGUI>().color);
		Play.Button(scene.menu.gridObject, 0).OnPointerExit(new PointerEventData());
		Assert.False(hover.gameObject.activeSelf);
	}

	/// <summary>
	/// After one purchase, cleansing slot 0 removes Vampire and its lifesteal and leaves 1 of item
	/// 9. Reviving the downed teammate leaves 0 and brings it back with 15 health.
	/// </summary>
	[Fact]
	public void CleanseAndReviveTakeTheirOrbsAndClose()
	{
		GameScene scene = BlessingTests.OpenOffers(5, "Vampire", "Vampire", "Vampire");
		Play.Click(scene.menu.gridObject, 0);
		Play.Click(scene.menu.slotsGrid, 0);
		scene.player.m_altarSummon.UseAltar();
		scene.menu.GoToCleanse();
		scene.menu.ClickedCleanse(Play.Held(scene, 0));
		Assert.Null(Play.Held(scene, 0));
		Assert.Equal(0f, scene.player.stats.lifeStealAdd);
		Assert.Equal(1, scene.player.m_inventory.GetCountOfItemInInventory(9));
		Assert.False(BlessingsMenu.IsOpen);
		PlayerDeath mate = Play.Death(scene.teamMate);
		mate.Kill();
		scene.player.m_altarSummon.UseAltar();
		scene.menu.GoToRevive();
		scene.menu.ClickedTeamMate(new TABGPlayerClient(scene.teamMate.gameObject));
		Assert.False(mate.isDown || mate.dead);
		Assert.Equal(15f, mate.health);
		Assert.Equal(0, scene.player.m_inventory.GetCountOfItemInInventory(9));
		Assert.False(BlessingsMenu.IsOpen);
	}

	/// <summary>
	/// With 1 in the count, the first purchase goes through. The revive, the cleanse and a second
	/// purchase then change nothing.
	/// </summary>
	[Fact]
	public void TooFewOrbsChangeNothing()
	{
		GameScene scene = BlessingTests.OpenOffers(1, "Vampire", "Glass Body", "Glass Body");
		Play.Click(scene.menu.gridObject, 0);
		Play.Click(scene.menu.slotsGrid, 0);
		PlayerDeath mate = Play.Death(scene.teamMate);
		mate.Kill();
		scene.menu.ClickedTeamMate(new TABGPlayerClient(scene.teamMate.gameObject));
		scene.menu.ClickedCleanse(Play.Held(scene, 0));
		BlessingTests.Buy(scene, "Glass Body", 1);
		Assert.True(mate.isDown);
		Assert.Equal("Vampire", Play.Held(scene, 0).curseName);
		Assert.Null(Play.Held(scene, 1));
	}

	/// <summary>
	/// Multipliers combine by product (1.5 × 1.2 = 1.8) and adds by sum (5 + 10 = 15), and
	/// subtracting b restores a. The asserted rate of fire of 1.5 equals 1 + 0.01 × 50.
	/// </summary>
	[Fact]
	public void StatModsUndoEachOtherAndRateOfFireGrowsWithMissingHealth()
	{
		CharacterStatMods a = new CharacterStatMods { speedMultiplier = 1.5f, healthAdd = 5f };
		CharacterStatMods b = new CharacterStatMods { speedMultiplier = 1.2f, healthAdd = 10f, lifeStealAdd = 0.1f };
		CharacterStatMods sum = a + b;
		Assert.Equal(1.8f, sum.speedMultiplier, 4);
		Assert.Equal(15f, sum.healthAdd);
		CharacterStatMods back = sum - b;
		Assert.Equal(1.5f, back.speedMultiplier, 4);
		Assert.Equal(5f, back.healthAdd);
		Assert.Equal(0f, back.lifeStealAdd);
		Assert.Equal(1.5f, new CharacterStatMods { attackSpeedPerHpLoss = 0.01f }.GetRateOfFire(50f), 4);
	}
}
