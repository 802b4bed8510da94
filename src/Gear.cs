using System;

[Serializable]
public class Gear
{
	public Gear.GearType gearType;

	public enum GearType
	{
		ARMOR,
		HELMET
	}
}
