using UnityEngine;

public class WeaponHandler : MonoBehaviour
{
	public Pickup.EquipSlots CurrentWeapon;
}
