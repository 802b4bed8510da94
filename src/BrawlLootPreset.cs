/*
 * Loot presets for each tier, plus a chance of rejecting this set.
 */
using System;

[Serializable]
public class BrawlLootPreset
{
	public LootPreset highLoots;

	public LootPreset medLoots;

	public LootPreset lowLoots;

	public LootPreset attachLoot;

	public float redoChance;
}
