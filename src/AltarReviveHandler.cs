using UnityEngine;

public class AltarReviveHandler : MonoBehaviour
{
	/// <summary>
	/// The player used an altar.
	/// </summary>
	public void UseAltar()
	{
		base.GetComponent<Player>().BlessingMenu.Open(this);
	}
}
