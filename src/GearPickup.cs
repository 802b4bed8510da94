using UnityEngine;

public class GearPickup : MonoBehaviour
{
	public Gear gear;
}
