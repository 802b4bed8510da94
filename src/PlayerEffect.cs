/*
 * Base for effects applied to a target transform, scaled by a multiplier.
 */
using UnityEngine;

public abstract class PlayerEffect : MonoBehaviour
{
	public abstract void DoEffect(Transform target, float multiplier);
}
