using System.Linq;
using Xunit;
using static Board;
using static LootManager;

public class PlayerTests
{
	[Fact]
	public void ShootingAZombieTakesARoundAndTheGunsDmgUntilItDies()
	{
		GameScene.Start(Seed);
		OpenZeroArea();
		Pointer.Click(TileOf(Drop(lootTypes.Gun, "shotgun", 5, 2, ammoTypes.Shotgun)), Pointer.Left);
		Tile tile = Tiles.First(t => t._isOccupied);
		Pointer.Click(tile, Pointer.Left);
		Zombie zombie = (Zombie)tile._entity;

		Pointer.Click(tile, Pointer.Left);
		Assert.Equal(1, player.LHand._loot._ammo);
		Assert.Equal(3, zombie._hp);
		Assert.True(hud.enemyHit.gameObject.activeSelf);
		Assert.Equal("3", hud.topMidBarNum.text);

		Pointer.Click(tile, Pointer.Right);
		Assert.Equal(3, zombie._hp);

		Pointer.Click(tile, Pointer.Left);
		Assert.Equal(0, zombie._hp);
		Assert.Equal("x", Shown(tile));
		Assert.Equal(1, player._kills);
		Assert.Equal("1", hud.playerKills.text);
		Assert.Equal("<color=#c0c0c0>zombie</color>", hud.topMidName.text);

		Tile other = Tiles.Last(t => t._isOccupied);
		Pointer.Click(other, Pointer.Left);
		Pointer.Click(other, Pointer.Left);
		Assert.Equal(0, player.LHand._loot._ammo);
		Assert.Equal(8, ((Zombie)other._entity)._hp);
	}
}
