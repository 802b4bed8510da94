/*
 * Bundles a character's stat modifiers: multiplier fields that start at 1 and additive fields that
 * start at 0. Adding two sets multiplies the multipliers and sums the additive fields. Subtracting
 * divides and subtracts, so taking back a set that was added restores the earlier values, up to
 * float rounding. Each operator builds a new instance and leaves both inputs unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterStatMods
{
	/// <summary>
	/// Example: a speedMultiplier of 1.2 plus 1.5 gives 1.8, and a healthAdd of 10 plus 5 gives 15.
	/// </summary>
	public static CharacterStatMods operator +(CharacterStatMods a, CharacterStatMods b)
	{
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

	/// <summary>
	/// Example: taking 1.5 and 5 back out of 1.8 and 15 gives 1.2 and 10. In float math, a divisor
	/// multiplier of 0 gives infinity or NaN.
	/// </summary>
	public static CharacterStatMods operator -(CharacterStatMods a, CharacterStatMods b)
	{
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

	internal float GetRateOfFire(float missingHP)
	{
		// Fire rate grows linearly with missing health. Example: fireRateMultiplier 1,
		// attackSpeedPerHpLoss 0.01 and 50 missing HP give 1 + 0.01 × 50 = 1.5.
		return this.fireRateMultiplier + this.attackSpeedPerHpLoss * missingHP;
	}

	/// <summary>
	/// Multipliers default to 1, so adding a fresh instance leaves them unchanged.
	/// </summary>
	public float speedMultiplier = 1f;

	public float jumpMultiplier = 1f;

	public float gravityMultiplier = 1f;

	public float recoilMultiplier = 1f;

	public float healingMultipier = 1f;

	public float healingSpeedMultipier = 1f;

	public float healthMultiplier = 1f;

	public float sizeMultiplier = 1f;

	public float bulletSpeedMultiplier = 1f;

	public float fireRateMultiplier = 1f;

	public float spreadMultiplier = 1f;

	public float fireRateStoppingPowerMultiplier = 1f;

	/// <summary>
	/// Additive fields default to 0 for the same reason; attackSpeedPerHpLoss feeds GetRateOfFire.
	/// </summary>
	public float attackSpeedPerHpLoss;

	public float lifeStealAdd;

	public float healthAdd;

	public float bulletsHealTeammates;

	public float spreadAdd;

	public float movementSpeedAdd;

	public float regenerationAdd;
}
