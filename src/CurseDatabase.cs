using System;
using UnityEngine;

/// <summary>
/// The blessings the altar can offer.
/// </summary>
public class CurseDatabase : MonoBehaviour
{
	private void Awake()
	{
		CurseDatabase.Instance = this;
	}

	public CurseDatabase.CurseEntry GetRandomBlessing()
	{
		return this.blessings[UnityEngine.Random.Range(0, this.blessings.Length)];
	}

	public static CurseDatabase Instance;

	public CurseDatabase.CurseEntry[] blessings;

	[Serializable]
	public class CurseEntry
	{
		public Curse curse;
	}
}
