using System;
using UnityEngine;

/// <summary>
/// A blessing or curse held in one of the CurseHandler's slots, under the player.
/// </summary>
public abstract class Curse : MonoBehaviour
{
	/// <summary>
	/// The player got a blessing of this kind again.
	/// </summary>
	public abstract void CurseAddStack();

	public abstract void CurseInit();

	public abstract void ReleaseCurse();

	public string curseName;

	public Curse.Rarity rarity;

	public Curse.StatDescription[] statDescriptions = new Curse.StatDescription[0];

	[Serializable]
	public class StatDescription
	{
		public string specificText;

		public string value;

		public string amount;

		public bool isPositive;
	}

	public enum Rarity
	{
		Common,
		Rare,
		Epic,
		Legendary
	}
}
