using UnityEngine;

public class MovementHandler : MonoBehaviour
{
	public void TakeMovementDamage(float amount)
	{
		this.movementDamage += amount;
	}

	public float movementDamage;
}
