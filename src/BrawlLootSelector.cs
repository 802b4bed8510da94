/*
 * Picks one BrawlLootPreset at random, rerolling while its redoChance wins. It assigns that
 * preset's tier presets to loot tags under the active team or solo parent, based on each tag's
 * parent name. Every tag then decides its loot. Tags under each child of the parent's parent copy
 * the decided loot by matching index.
 */
using System;
using Landfall.Network;
using UnityEngine;

public class BrawlLootSelector : MonoBehaviour
{
	public void Init()
	{
		int presetIndex = UnityEngine.Random.Range(0, this.lootPresets.Length);
		// Example: a redoChance of 0.25 rejects the pick about a quarter of the time, and each
		// rejection calls Init again with a fresh pick.
		if (this.lootPresets[presetIndex].redoChance > UnityEngine.Random.value)
		{
			this.Init();
			return;
		}
		Transform lootParent = this.teamLootParent.gameObject.activeInHierarchy ? this.teamLootParent : this.soloLootParent;
		Transform parent = lootParent.parent;
		LootTAG[] lootTags = lootParent.GetComponentsInChildren<LootTAG>();
		for (int i = 0; i < lootTags.Length; i++)
		{
			if (lootTags[i] != null)
			{
				if (lootTags[i].transform.parent.name == "High")
				{
					lootTags[i].lootPreset = this.lootPresets[presetIndex].highLoots;
				}
				if (lootTags[i].transform.parent.name == "Med")
				{
					lootTags[i].lootPreset = this.lootPresets[presetIndex].medLoots;
				}
				if (lootTags[i].transform.parent.name == "Low")
				{
					lootTags[i].lootPreset = this.lootPresets[presetIndex].lowLoots;
				}
				if (lootTags[i].transform.parent.name == "Attach")
				{
					lootTags[i].lootPreset = this.lootPresets[presetIndex].attachLoot;
				}
				lootTags[i].DecideYou();
			}
		}
		for (int j = 0; j < parent.childCount; j++)
		{
			LootTAG[] siblingTags = parent.GetChild(j).gameObject.GetComponentsInChildren<LootTAG>();
			for (int k = 0; k < siblingTags.Length; k++)
			{
				// The k-th tag of each child copies the k-th chosen tag; the chosen parent is one
				// of these children as well.
				if (siblingTags[k] != null && lootTags[k] != null && lootTags[k].lootPreset != null)
				{
					siblingTags[k].lootPreset = lootTags[k].lootPreset;
					siblingTags[k].GiveDecidedLoot(lootTags[k].GetLoot());
				}
			}
		}
	}

	public Transform teamLootParent;

	public Transform soloLootParent;

	public BrawlLootPreset[] lootPresets;

	public LootPreset[] selectedLootPool;
}
