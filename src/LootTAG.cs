using UnityEngine;

/// <summary>
/// A place where loot lies; what it holds is decided from its preset.
/// </summary>
public class LootTAG : MonoBehaviour
{
	/// <summary>
	/// Picks one of the preset's loot at random; without a preset nothing is decided.
	/// </summary>
	public void DecideYou()
	{
		if (this.lootPreset != null)
		{
			this.m_DecidedLoot = this.lootPreset.loot[UnityEngine.Random.Range(0, this.lootPreset.loot.Length)];
		}
	}

	public GameObject GetLoot()
	{
		return this.m_DecidedLoot;
	}

	public void GiveDecidedLoot(GameObject loot)
	{
		this.m_DecidedLoot = loot;
	}

	public LootPreset lootPreset;

	private GameObject m_DecidedLoot;
}
