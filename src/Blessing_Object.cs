using UnityEngine;

/// <summary>
/// All curse hooks are empty, so holding this blessing changes no stats by itself.
/// </summary>
public class Blessing_Object : Curse
{
	// Token: 0x06000325 RID: 805 RVA: 0x00002050 File Offset: 0x00000250
	public override void CurseAddStack()
	{
	}

	// Token: 0x06000326 RID: 806 RVA: 0x00002050 File Offset: 0x00000250
	public override void CurseInit()
	{
	}

	// Token: 0x06000327 RID: 807 RVA: 0x00002050 File Offset: 0x00000250
	public override void ReleaseCurse()
	{
	}
}
