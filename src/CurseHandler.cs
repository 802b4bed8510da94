using System;
using UnityEngine;

/// <summary>
/// The local player's blessing slots, filled and emptied by the server's answers.
/// </summary>
public class CurseHandler : MonoBehaviour
{
	/// <summary>
	/// A kind already held gets a stack instead; otherwise the slot's old blessing is released
	/// and the new one is put under the player.
	/// </summary>
	public void GiveBlessing(int slot, Curse blessing)
	{
		for (int i = 0; i < this.currentBlessings.Length; i++)
		{
			if (this.currentBlessings[i] && this.currentBlessings[i].curseName == blessing.curseName)
			{
				this.currentBlessings[i].CurseAddStack();
				return;
			}
		}
		if (this.currentBlessings[slot])
		{
			this.RemoveCurse(this.currentBlessings[slot]);
		}
		this.currentBlessings[slot] = UnityEngine.Object.Instantiate<Curse>(blessing, base.transform);
		this.currentBlessings[slot].CurseInit();
	}

	public void RemoveCurse(Curse curse)
	{
		int slot = Array.IndexOf(this.currentBlessings, curse);
		if (slot < 0)
		{
			return;
		}
		curse.ReleaseCurse();
		this.currentBlessings[slot] = null;
		UnityEngine.Object.Destroy(curse.gameObject);
	}

	public Curse[] currentBlessings;
}
