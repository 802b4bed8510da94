using System;

// Token: 0x02000146 RID: 326
[Serializable]
public class BrawlLootPreset
{
	// Token: 0x0400046C RID: 1132
	public LootPreset highLoots;

	// Token: 0x0400046D RID: 1133
	public LootPreset medLoots;

	// Token: 0x0400046E RID: 1134
	public LootPreset lowLoots;

	// Token: 0x0400046F RID: 1135
	public LootPreset attachLoot;

	// Token: 0x04000470 RID: 1136
	public float redoChance;
}
