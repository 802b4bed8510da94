using System;
using FMODUnity;
using UnityEngine;

/// <summary>
/// The player's own sounds, played at the player.
/// </summary>
public class Player2dSFX : MonoBehaviour
{
	public void TakeDamage()
	{
		RuntimeManager.PlayOneShot(this.takeDamageSound, base.transform.position);
	}

	public void PlayHeartBeat()
	{
		RuntimeManager.PlayOneShot(this.heartBeatSound, base.transform.position);
	}

	public void Die()
	{
		RuntimeManager.PlayOneShot(this.dieSound, base.transform.position);
	}

	/// <summary>
	/// This player's shot hit a player.
	/// </summary>
	public void Hitmark(Vector3 hitPoint, float damage, float multiplier)
	{
		RuntimeManager.PlayOneShot(this.hitmarkSound, base.transform.position);
		if (this.hitmarkAction != null)
		{
			this.hitmarkAction(hitPoint, damage, multiplier);
		}
	}

	public Action<Vector3, float, float> hitmarkAction;

	[EventRef]
	public string takeDamageSound;

	[EventRef]
	public string heartBeatSound;

	[EventRef]
	public string dieSound;

	[EventRef]
	public string hitmarkSound;
}
