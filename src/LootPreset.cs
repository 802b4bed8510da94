using System;
using UnityEngine;

/// <summary>
/// The loot a tag may get.
/// </summary>
[Serializable]
public class LootPreset
{
	public GameObject[] loot;
}
