using UnityEngine;

/// <summary>
/// Adds statMods to the parent Player on init and removes them on release. Extra stacks change
/// nothing.
/// </summary>
public class Blessing_CharacterStats : Curse
{
	// Token: 0x06000320 RID: 800 RVA: 0x00002050 File Offset: 0x00000250
	public override void CurseAddStack()
	{
	}

	// Token: 0x06000321 RID: 801 RVA: 0x0000FB50 File Offset: 0x0000DD50
	public override void CurseInit()
	{
		base.GetComponentInParent<Player>().stats += this.statMods;
	}

	// Token: 0x06000322 RID: 802 RVA: 0x0000FB68 File Offset: 0x0000DD68
	public override void ReleaseCurse()
	{
		// Division undoes the multiplication done in CurseInit, so this must only follow a
		// matching CurseInit.
		base.GetComponentInParent<Player>().stats -= this.statMods;
	}

	// Token: 0x06000323 RID: 803 RVA: 0x00002050 File Offset: 0x00000250
	private void Start()
	{
	}

	// Token: 0x04000339 RID: 825
	public CharacterStatMods statMods;
}
