public static class LootManager
{
	public enum lootTypes { Gun, Water, Ammo };
	public enum ammoTypes { Pistol, Shotgun, Rifle };

	// the layers that the tile cameras and the top cameras see
	public const int LOOT_LAYER = 8;
	public const int TOPLEFT_LOOT_LAYER = 9;
	public const int TOPMID_LOOT_LAYER = 10;
	public const int TOPRIGHT_LOOT_LAYER = 11;
}
