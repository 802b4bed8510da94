using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The gear the character wears, one of each type.
/// </summary>
public class CharacterGearHandler : MonoBehaviour
{
	public void AttachGear(Gear gear)
	{
		this.worn[gear.gearType] = gear;
	}

	public void RemoveGear(Gear.GearType type)
	{
		this.worn.Remove(type);
	}

	public Dictionary<Gear.GearType, Gear> worn = new Dictionary<Gear.GearType, Gear>();
}
