/*
 * Applies its stat modifiers to the parent Player on init and removes them again on release, using
 * += and -=.
 */
using UnityEngine;

public class Blessing_CharacterStats : Curse
{
	public override void CurseAddStack()
	{
	}

	public override void CurseInit()
	{
		base.GetComponentInParent<Player>().stats += this.statMods;
	}

	public override void ReleaseCurse()
	{
		base.GetComponentInParent<Player>().stats -= this.statMods;
	}

	private void Start()
	{
	}

	public CharacterStatMods statMods;
}
