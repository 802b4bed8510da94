using System;
using Landfall.Network;
using UnityEngine;

public class BrawlLootSelector : MonoBehaviour
{
	public void Init()
	{
		// With probability redoChance the picked preset is rejected and redrawn. At least one
		// preset needs redoChance below 1 for this to end.
		int num = UnityEngine.Random.Range(0, this.lootPresets.Length);
		if (this.lootPresets[num].redoChance > UnityEngine.Random.value)
		{
			this.Init();
			return;
		}
		// The team layout is used whenever its parent is active in the hierarchy.
		Transform transform = this.teamLootParent.gameObject.activeInHierarchy ? this.teamLootParent : this.soloLootParent;
		Transform parent = transform.parent;
		LootTAG[] componentsInChildren = transform.GetComponentsInChildren<LootTAG>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (!(componentsInChildren[i] == null))
			{
				// The tag's parent name picks the tier. Tags under any other name keep their
				// preset.
				if (componentsInChildren[i].transform.parent.name == "High")
				{
					componentsInChildren[i].lootPreset = this.lootPresets[num].highLoots;
				}
				if (componentsInChildren[i].transform.parent.name == "Med")
				{
					componentsInChildren[i].lootPreset = this.lootPresets[num].medLoots;
				}
				if (componentsInChildren[i].transform.parent.name == "Low")
				{
					componentsInChildren[i].lootPreset = this.lootPresets[num].lowLoots;
				}
				if (componentsInChildren[i].transform.parent.name == "Attach")
				{
					componentsInChildren[i].lootPreset = this.lootPresets[num].attachLoot;
				}
				componentsInChildren[i].DecideYou();
			}
		}
		// Every sibling of the chosen layout, itself included, copies loot from the tag at the
		// same index. Each sibling must therefore list its tags in the same order.
		for (int j = 0; j < parent.childCount; j++)
		{
			LootTAG[] componentsInChildren2 = parent.GetChild(j).gameObject.GetComponentsInChildren<LootTAG>();
			for (int k = 0; k < componentsInChildren2.Length; k++)
			{
				if (componentsInChildren2[k] != null && componentsInChildren[k] != null && componentsInChildren[k].lootPreset != null)
				{
					componentsInChildren2[k].lootPreset = componentsInChildren[k].lootPreset;
					componentsInChildren2[k].GiveDecidedLoot(componentsInChildren[k].GetLoot());
				}
			}
		}
	}

	// Token: 0x04000471 RID: 1137
	public Transform teamLootParent;

	// Token: 0x04000472 RID: 1138
	public Transform soloLootParent;

	// Token: 0x04000473 RID: 1139
	public BrawlLootPreset[] lootPresets;

	// Token: 0x04000474 RID: 1140
	public LootPreset[] selectedLootPool;
}
