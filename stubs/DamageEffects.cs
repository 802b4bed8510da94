// Stand-in for the game's renderer-side DamageEffects: it draws, so here it has nothing to compute.
using UnityEngine;

public class DamageEffects : MonoBehaviour
{
	public void TakeDamage(Vector3 damage, bool down)
	{
	}
}
