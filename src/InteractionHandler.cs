using UnityEngine;

public class InteractionHandler : MonoBehaviour
{
	/// <summary>
	/// Takes the slot's equipment out of the player's inventory; the pickup stays in the world.
	/// </summary>
	public void Drop(int itemIndex, int count, bool fromSlot, Pickup.EquipSlots slot, bool networked, bool silent)
	{
		base.GetComponent<Player>().m_inventory.equipment.Remove(slot);
	}
}
