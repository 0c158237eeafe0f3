using System.Linq;
using Xunit;
using static Board;
using static LootManager;

public class LootTests
{
	public LootTests()
	{
		GameScene.Start(Seed);
		OpenZeroArea();
	}

	[Fact]
	public void OpeningEmptyTilesDropsLootSeenThroughTheTilesCamera()
	{
		Tile[] withLoot = Tiles.Where(t => t._loot != null).ToArray();

		Assert.NotEmpty(withLoot);
		Assert.All(withLoot, t =>
		{
			Assert.True(t._isUncovered && t._adjacentMines == 0);
			Assert.Equal("~", Shown(t));
			Assert.Equal(t.name.Replace("Tile", "TileCam"), t._camera.name);
			Assert.Equal(LOOT_LAYER, t._loot.gameObject.layer);
			Assert.InRange(t._loot._ammo, 1, t._loot._maxAmmo);
		});
	}

	[Fact]
	public void HoveringLootShowsItsPanelAndLeavingShowsTheHands()
	{
		Pointer.Click(TileOf(Drop(lootTypes.Gun, "pistol", 2, 0)), Pointer.Left);
		Loot gun = Drop(lootTypes.Gun, "shotgun", 5, 2);
		Loot water = Drop(lootTypes.Water, "water", 0, 3);

		Pointer.MoveTo(TileOf(gun));
		Assert.Equal("<color=#ff9600>shotgun</color>", hud.topMidName.text);
		Assert.Equal("2", hud.topMidBarNum.text);
		Assert.Equal("<color=#00ff12>5</color> dmg", hud.topMidLine1[0].text);
		Assert.Equal("dmg <color=#00ff12>5</color>", hud.topMidLine2[0].text);
		Assert.True(hud.topMidUpArrow1.gameObject.activeSelf && hud.topMidUpArrow2.gameObject.activeSelf);
		Assert.True(hud.btmLeftDownArrow.gameObject.activeSelf);
		Assert.Equal(TOPMID_LOOT_LAYER, gun.gameObject.layer);

		Pointer.MoveTo(TileOf(water));
		Assert.Equal("<color=#00ff12>3</color> water", hud.topMidLine1[0].text);
		Assert.Equal(LOOT_LAYER, gun.gameObject.layer);

		Pointer.Leave();
		Assert.False(hud.topMidName.gameObject.activeSelf);
		Assert.Equal("<color=#c0c0c0>pistol</color>", hud.btmLeftName.text);
		Assert.True(hud.btmLeftName.gameObject.activeSelf);
	}

	[Fact]
	public void TakingAGunLoadsItAndLeavesTheOneHeldBeforeOnTheTile()
	{
		player._ammo[(int)ammoTypes.Pistol] = 3;
		Loot pistol = Drop(lootTypes.Gun, "pistol", 2, 0);
		Pointer.Click(TileOf(pistol), Pointer.Left);

		Assert.Same(pistol, player.LHand._loot);
		Assert.Equal(3, pistol._ammo);
		Assert.Equal(0, player._ammo[(int)ammoTypes.Pistol]);
		Assert.Equal("3", hud.btmLeftBarNum.text);

		Loot rifle = Drop(lootTypes.Gun, "rifle", 3, 1, ammoTypes.Rifle);
		Tile tile = TileOf(rifle);
		Pointer.Click(tile, Pointer.Left);

		Assert.Same(rifle, player.LHand._loot);
		Assert.Same(pistol, tile._loot);
		Assert.Equal(0, pistol._ammo);
		Assert.Equal(3, player._ammo[(int)ammoTypes.Pistol]);
	}

	[Fact]
	public void TakingWaterDrinksIt()
	{
		Tile tile = TileOf(Drop(lootTypes.Water, "water", 0, 2));

		Pointer.Click(tile, Pointer.Right);

		Assert.Equal(2, player._water);
		Assert.Equal("<color=#00aeff>2</color> water", hud.playerDEF[0].text);
		Assert.Null(tile._loot);
		Assert.Null(player.RHand._loot);
		Assert.Equal(grid._minimap._openColor, grid._minimap._texture.GetPixel(tile._x, grid._height - 1 - tile._y));
	}

	[Fact]
	public void HoveringAGunCollectsItsRoundsOneByOneAndLoadsTheGunInHand()
	{
		Pointer.Click(TileOf(Drop(lootTypes.Gun, "pistol", 2, 0)), Pointer.Left);
		Loot gun = Drop(lootTypes.Gun, "pistol", 2, 3);

		Pointer.MoveTo(TileOf(gun));
		Pointer.Wait(0.21f);
		Assert.Equal(2, gun._ammo);
		Assert.Equal(1, player.LHand._loot._ammo);

		Pointer.Hover(TileOf(gun));
		Assert.Equal(0, gun._ammo);
		Assert.Equal(3, player.LHand._loot._ammo);
		Assert.Equal(0, player._ammo[(int)ammoTypes.Pistol]);
		Assert.Equal("3", hud.btmLeftBarNum.text);
	}

	[Fact]
	public void TheMinimapShowsEachTilesState()
	{
		Minimap minimap = grid._minimap;
		Tile covered = Tiles.First(t => !t._isUncovered && !t._isOccupied);
		Tile marked = Tiles.Last(t => !t._isUncovered && t != covered);
		Tile zombie = Tiles.First(t => t._isOccupied && t != marked);
		Pointer.Click(marked, Pointer.Right);
		Assert.Equal(minimap._markedColor, minimap._texture.GetPixel(marked._x, grid._height - 1 - marked._y));
		Pointer.Click(zombie, Pointer.Left);

		Assert.Equal(minimap._coveredColor, minimap._texture.GetPixel(covered._x, grid._height - 1 - covered._y));
		Assert.Equal(minimap._zombieColor, minimap._texture.GetPixel(zombie._x, grid._height - 1 - zombie._y));
		Assert.All(Tiles.Where(t => t._isUncovered && !t._isOccupied), t =>
			Assert.Equal(t._loot != null ? minimap._lootColor : minimap._openColor, minimap._texture.GetPixel(t._x, grid._height - 1 - t._y)));
	}
}
