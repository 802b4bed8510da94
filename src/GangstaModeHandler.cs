using System.Collections.Generic;
using UnityEngine;

public class GangstaModeHandler : MonoBehaviour
{
	public void RegisterNewPlayer(Player player)
	{
		this.players.Add(player);
	}

	public void UnregisterPlayer(Player player)
	{
		this.players.Remove(player);
	}

	public List<Player> players = new List<Player>();
}
