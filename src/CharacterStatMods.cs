using System;
using UnityEngine;

// Token: 0x02000135 RID: 309
[Serializable]
public class CharacterStatMods
{
	// Token: 0x06000573 RID: 1395 RVA: 0x00015194 File Offset: 0x00013394
	public static CharacterStatMods operator +(CharacterStatMods a, CharacterStatMods b)
	{
		// Multiplier fields multiply and additive fields add, so the field defaults (1 and 0)
		// leave the other operand unchanged. Example: speedMultiplier 1.2 on top of 1.5 gives 1.8,
		// and healthAdd 10 on top of 5 gives 15. A new instance is always returned and neither
		// operand is modified.
		return new CharacterStatMods
		{
			speedMultiplier = a.speedMultiplier * b.speedMultiplier,
			jumpMultiplier = a.jumpMultiplier * b.jumpMultiplier,
			gravityMultiplier = a.gravityMultiplier * b.gravityMultiplier,
			recoilMultiplier = a.recoilMultiplier * b.recoilMultiplier,
			healingMultipier = a.healingMultipier * b.healingMultipier,
			healingSpeedMultipier = a.healingSpeedMultipier * b.healingSpeedMultipier,
			healthMultiplier = a.healthMultiplier * b.healthMultiplier,
			sizeMultiplier = a.sizeMultiplier * b.sizeMultiplier,
			bulletSpeedMultiplier = a.bulletSpeedMultiplier * b.bulletSpeedMultiplier,
			fireRateMultiplier = a.fireRateMultiplier * b.fireRateMultiplier,
			spreadMultiplier = a.spreadMultiplier * b.spreadMultiplier,
			fireRateStoppingPowerMultiplier = a.fireRateStoppingPowerMultiplier * b.fireRateStoppingPowerMultiplier,
			attackSpeedPerHpLoss = a.attackSpeedPerHpLoss + b.attackSpeedPerHpLoss,
			lifeStealAdd = a.lifeStealAdd + b.lifeStealAdd,
			bulletsHealTeammates = a.bulletsHealTeammates + b.bulletsHealTeammates,
			spreadAdd = a.spreadAdd + b.spreadAdd,
			movementSpeedAdd = a.movementSpeedAdd + b.movementSpeedAdd,
			regenerationAdd = a.regenerationAdd + b.regenerationAdd,
			healthAdd = a.healthAdd + b.healthAdd
		};
	}

	// Token: 0x06000574 RID: 1396 RVA: 0x00015340 File Offset: 0x00013540
	public static CharacterStatMods operator -(CharacterStatMods a, CharacterStatMods b)
	{
		// Inverse of +: multipliers divide and additive fields subtract, so (a + b) - b gives a
		// back, up to float rounding. Example: 1.8 / 1.2 = 1.5. Every multiplier in b must be
		// non-zero, or the result becomes infinite or NaN.
		return new CharacterStatMods
		{
			speedMultiplier = a.speedMultiplier / b.speedMultiplier,
			jumpMultiplier = a.jumpMultiplier / b.jumpMultiplier,
			gravityMultiplier = a.gravityMultiplier / b.gravityMultiplier,
			recoilMultiplier = a.recoilMultiplier / b.recoilMultiplier,
			healingMultipier = a.healingMultipier / b.healingMultipier,
			healingSpeedMultipier = a.healingSpeedMultipier / b.healingSpeedMultipier,
			healthMultiplier = a.healthMultiplier / b.healthMultiplier,
			sizeMultiplier = a.sizeMultiplier / b.sizeMultiplier,
			bulletSpeedMultiplier = a.bulletSpeedMultiplier / b.bulletSpeedMultiplier,
			fireRateMultiplier = a.fireRateMultiplier / b.fireRateMultiplier,
			spreadMultiplier = a.spreadMultiplier / b.spreadMultiplier,
			fireRateStoppingPowerMultiplier = a.fireRateStoppingPowerMultiplier / b.fireRateStoppingPowerMultiplier,
			attackSpeedPerHpLoss = a.attackSpeedPerHpLoss - b.attackSpeedPerHpLoss,
			lifeStealAdd = a.lifeStealAdd - b.lifeStealAdd,
			bulletsHealTeammates = a.bulletsHealTeammates - b.bulletsHealTeammates,
			spreadAdd = a.spreadAdd - b.spreadAdd,
			movementSpeedAdd = a.movementSpeedAdd - b.movementSpeedAdd,
			regenerationAdd = a.regenerationAdd - b.regenerationAdd,
			healthAdd = a.healthAdd - b.healthAdd
		};
	}

	// Token: 0x06000575 RID: 1397 RVA: 0x000154EB File Offset: 0x000136EB
	internal float GetRateOfFire(float missingHP)
	{
		// Fire rate grows linearly with missing health. Example: fireRateMultiplier 1,
		// attackSpeedPerHpLoss 0.01 and 50 missing HP give 1 + 0.01 × 50 = 1.5.
		return this.fireRateMultiplier + this.attackSpeedPerHpLoss * missingHP;
	}

	// Token: 0x0400040A RID: 1034
	public float speedMultiplier = 1f;

	// Token: 0x0400040B RID: 1035
	public float jumpMultiplier = 1f;

	// Token: 0x0400040C RID: 1036
	public float gravityMultiplier = 1f;

	// Token: 0x0400040D RID: 1037
	public float recoilMultiplier = 1f;

	// Token: 0x0400040E RID: 1038
	public float healingMultipier = 1f;

	// Token: 0x0400040F RID: 1039
	public float healingSpeedMultipier = 1f;

	// Token: 0x04000410 RID: 1040
	public float healthMultiplier = 1f;

	// Token: 0x04000411 RID: 1041
	public float sizeMultiplier = 1f;

	// Token: 0x04000412 RID: 1042
	public float bulletSpeedMultiplier = 1f;

	// Token: 0x04000413 RID: 1043
	public float fireRateMultiplier = 1f;

	// Token: 0x04000414 RID: 1044
	public float spreadMultiplier = 1f;

	// Token: 0x04000415 RID: 1045
	public float fireRateStoppingPowerMultiplier = 1f;

	// Token: 0x04000416 RID: 1046
	public float attackSpeedPerHpLoss;

	// Token: 0x04000417 RID: 1047
	public float lifeStealAdd;

	// Token: 0x04000418 RID: 1048
	public float healthAdd;

	// Token: 0x04000419 RID: 1049
	public float bulletsHealTeammates;

	// Token: 0x0400041A RID: 1050
	public float spreadAdd;

	// Token: 0x0400041B RID: 1051
	public float movementSpeedAdd;

	// Token: 0x0400041C RID: 1052
	public float regenerationAdd;
}
