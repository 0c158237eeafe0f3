using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Xunit;

// the engine stand-in keeps one scene at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Finds tiles on the seeded board that the example builds, and reads what they show.
static class Board
{
	public const int Seed = 7;

	public static Grid grid { get { return GameScene.grid; } }
	public static HUD hud { get { return grid.hud; } }
	public static Player player { get { return grid.player; } }
	public static IEnumerable<Tile> Tiles { get { return grid._tiles.Cast<Tile>(); } }

	public static IEnumerable<Tile> Around(Tile tile)
	{
		return Tiles.Where(t => t != tile && Math.Abs(t._x - tile._x) <= 1 && Math.Abs(t._y - tile._y) <= 1);
	}

	public static string Shown(Tile tile)
	{
		return tile.GetComponent<Image>().sprite.name;
	}

	public static Tile OpenZeroArea()
	{
		Tile zero = Tiles.First(t => !t._isOccupied && t._adjacentMines == 0);
		Pointer.Click(zero, Pointer.Left);
		return zero;
	}

	// loot of a known kind on an open tile that had none
	public static Loot Drop(LootManager.lootTypes type, string name, int dmg, int ammo, LootManager.ammoTypes ammoType = LootManager.ammoTypes.Pistol)
	{
		Tile tile = Tiles.First(t => t._isUncovered && t._adjacentMines == 0 && t._camera == null);
		tile.DropLoot();
		tile._loot._type = type;
		tile._loot._name = name;
		tile._loot._dmg = dmg;
		tile._loot._ammo = ammo;
		tile._loot._maxAmmo = 8;
		tile._loot._ammoType = ammoType;
		return tile._loot;
	}

	public static Tile TileOf(Loot loot)
	{
		return Tiles.First(t => t._loot == loot);
	}
}
