/*
 * Resets every static the tests share (network flag, game state, interface, minimap, menu, editor
 * and drag flags, simulated keys and axes, recorded sounds, random seed), then builds a fresh
 * scene and runs one frame before a test acts on it. The tests reach the scene only through these
 * helpers and GameScene.RunFrames. Parallel runs are turned off for the assembly because all tests
 * read and write these same statics.
 */
using FMODUnity;
using Landfall.Network;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scene, loaded afresh with the player's orbs, after one frame.
/// </summary>
public static class Play
{
	public static GameScene Scene(int orbs = 6, bool networkMatch = false)
	{
		// The statics are cleared before Build, so flags or input left by an earlier test cannot
		// change how the new scene starts.
		PhotonServerConnector.IsNetworkMatch = networkMatch;
		ClientGameHandler.CurrentGameState = default(GameState);
		Player.usingInterface = MapHandler.isMiniMap = BlessingsMenu.IsOpen = Application.isEditor = InventoryUI.IsDragging = false;
		Input.heldKeys.Clear();
		Input.axes.Clear();
		RuntimeManager.played.Clear();
		// The fixed seed makes random picks, such as loot, repeat on every run.
		UnityEngine.Random.InitState(3);
		GameScene scene = GameScene.Build();
		// Item slot 9 is set before the first frame runs.
		scene.player.m_inventory.items[9] = orbs;
		GameScene.RunFrames(1);
		return scene;
	}

	public static void Frames(int count)
	{
		GameScene.RunFrames(count);
	}

	public static PlayerDeath Death(Component player)
	{
		return player.GetComponent<PlayerDeath>();
	}

	public static BlessingButton Button(GameObject grid, int index)
	{
		return grid.transform.GetChild(index).GetComponent<BlessingButton>();
	}

	public static void Click(GameObject grid, int index)
	{
		Play.Button(grid, index).OnPointerClick(new PointerEventData());
	}

	public static Curse Held(GameScene scene, int slot)
	{
		return scene.player.GetComponent<CurseHandler>().currentBlessings[slot];
	}

	public static Curse Blessing(GameScene scene, string name)
	{
		// The name must match a curseName in the database's blessings.
		return System.Array.Find(scene.database.blessings, entry => entry.curse.curseName == name).curse;
	}
}
