// Stand-in for the game server connection: each request is answered here as the server would answer it.
using System.Collections.Generic;
using UnityEngine;

namespace Landfall.Network
{
	public static class PhotonServerConnector
	{
		/// <summary>
		/// False: an offline match.
		/// </summary>
		public static bool IsNetworkMatch;
	}

	public enum GameState
	{
		Started = 1
	}

	public static class ClientGameHandler
	{
		public static GameState CurrentGameState;
	}

	public class NetworkOwner : MonoBehaviour
	{
		public byte OwnerID;
	}

	/// <summary>
	/// A player as the server knows it.
	/// </summary>
	public class TABGPlayerClient
	{
		public TABGPlayerClient(GameObject playerObject)
		{
			this.PlayerObject = playerObject;
		}

		public GameObject PlayerObject;
	}

	public class NetworkPlayer : MonoBehaviour
	{
		/// <summary>
		/// The server accepts the health and sends it back to this player.
		/// </summary>
		public void RequestNewHealthState(float health)
		{
			base.GetComponent<PlayerDeath>().AssignNewHealth(health);
		}

		/// <summary>
		/// Tells the server this player died here; it has nothing to answer.
		/// </summary>
		public void DieLocal()
		{
		}

		public int GetVeryAliveTeamMateCount()
		{
			return this.teamMates.FindAll(mate => mate && !mate.isDown && !mate.dead).Count;
		}

		public List<PlayerDeath> teamMates = new List<PlayerDeath>();
	}

	/// <summary>
	/// Each request costs that many of the local player's orbs (item 9); without them nothing
	/// changes.
	/// </summary>
	public class PhotonServerHandler : MonoBehaviour
	{
		public void ClientRequestSummonBlessing(int slot, Curse blessing, int cost)
		{
			if (this.Pay(cost))
			{
				Player.localPlayer.GetComponent<CurseHandler>().GiveBlessing(slot, blessing);
			}
		}

		public void ClientRequestCleanseCurse(Curse curse, int cost)
		{
			if (this.Pay(cost))
			{
				Player.localPlayer.GetComponent<CurseHandler>().RemoveCurse(curse);
			}
		}

		public void ClientRequestRespawnTeamMate(TABGPlayerClient player, int cost)
		{
			if (this.Pay(cost))
			{
				player.PlayerObject.GetComponent<PlayerDeath>().Ressurect();
			}
		}

		private bool Pay(int cost)
		{
			Inventory inventory = Player.localPlayer.m_inventory;
			if (inventory.GetCountOfItemInInventory(9) < cost)
			{
				return false;
			}
			inventory.items[9] -= cost;
			return true;
		}
	}
}
