using UnityEngine;

public class Pickup : MonoBehaviour
{
	public int m_itemIndex;

	public enum EquipSlots
	{
		WeaponSlot01,
		WeaponSlot02,
		WeaponSlot03,
		HolsterSlot,
		ArmorSlot,
		HeadSlot
	}
}
