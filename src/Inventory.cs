using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Items by index with their counts, and the equipment worn in each slot.
/// </summary>
public class Inventory
{
	public void Initialize(Player player)
	{
		this.m_Player = player;
	}

	public int GetCountOfItemInInventory(int index)
	{
		int count;
		this.items.TryGetValue(index, out count);
		return count;
	}

	public Pickup GetEquipmentInSlot(Pickup.EquipSlots slot)
	{
		Pickup pickup;
		this.equipment.TryGetValue(slot, out pickup);
		return pickup;
	}

	public GameObject GetEquipmentPickup(Pickup.EquipSlots slot)
	{
		Pickup pickup = this.GetEquipmentInSlot(slot);
		return pickup ? pickup.gameObject : null;
	}

	/// <summary>
	/// This inventory keeps no attachments, so there are none to take off.
	/// </summary>
	public void RemoveAllAttatchmentsFromSlot(Pickup.EquipSlots slot)
	{
	}

	public Dictionary<int, int> items = new Dictionary<int, int>();

	public Dictionary<Pickup.EquipSlots, Pickup> equipment = new Dictionary<Pickup.EquipSlots, Pickup>();

	private Player m_Player;
}
