using System.Linq;
using UnityEngine;
using Xunit;
using static Board;

public class GridTests
{
	public GridTests()
	{
		GameScene.Start(Seed);
	}

	[Fact]
	public void StartLaysOutACoveredBoardWithHiddenZombiesAndTheirCounts()
	{
		Assert.All(Tiles, t => Assert.Equal("#", Shown(t)));
		Assert.Equal(grid._zombies, Tiles.Count(t => t._isOccupied && t._entity is Zombie && !t._isUncovered));
		Assert.All(Tiles, t => Assert.Equal(Around(t).Count(n => n._isOccupied), t._adjacentMines));
		Assert.Equal("1o", hud.playerHPNum.text);
		Assert.Contains("empty", hud.btmLeftName.text);
		Assert.Contains("empty", hud.btmRightName.text);
		Assert.False(hud.topMidName.gameObject.activeSelf);
		Assert.Equal(new Rect(0.5f - 184f / 640 / 2, 1f - 60f / 480, 184f / 640, 60f / 480), hud._topCamerasManager._topMidCam._camera.rect);
		Assert.Equal(grid._minimap._coveredColor, grid._minimap._texture.GetPixel(0, 0));
	}

	[Fact]
	public void LeftClickShowsTheCountAndLooksPressedWhileHeld()
	{
		Tile number = Tiles.First(t => !t._isOccupied && t._adjacentMines > 0);

		Pointer.Press(number, Pointer.Left);
		Pointer.Wait(GameScene.FrameTime);
		Assert.Equal(".", Shown(number));
		Pointer.Release(Pointer.Left);
		Pointer.Wait(GameScene.FrameTime);

		Assert.Equal("" + number._adjacentMines, Shown(number));
		Assert.Single(Tiles, t => t._isUncovered);
	}

	[Fact]
	public void AnEmptyTileOpensItsAreaAndStopsAtNumbersAndMarks()
	{
		Tile zero = Tiles.First(t => !t._isOccupied && t._adjacentMines == 0);
		Tile marked = Around(zero).First();
		Pointer.Click(marked, Pointer.Right);

		Pointer.Click(zero, Pointer.Left);

		Assert.True(marked._isMarked && !marked._isUncovered);
		Assert.DoesNotContain(Tiles, t => t._isOccupied && t._isUncovered);
		Assert.All(Tiles.Where(t => t._isUncovered && t._adjacentMines == 0), t => Assert.All(Around(t), n => Assert.True(n._isUncovered || n == marked)));
		Assert.All(Tiles.Where(t => t._isUncovered && t != zero), t => Assert.Contains(Around(t), n => n._isUncovered && n._adjacentMines == 0));
	}

	[Fact]
	public void RightClickTogglesTheMarkAndAMarkedTileDoesNotOpen()
	{
		Tile tile = Tiles.First(t => !t._isOccupied);

		Pointer.Click(tile, Pointer.Right);
		Assert.Equal("?", Shown(tile));
		Pointer.Click(tile, Pointer.Left);
		Assert.False(tile._isUncovered);
		Assert.Equal("?", Shown(tile));

		Pointer.Click(tile, Pointer.Right);
		Assert.Equal("#", Shown(tile));
		Assert.False(tile._isMarked);
	}

	// an open number with covered zombies and covered free tiles around it
	static Tile OpenNumber()
	{
		OpenZeroArea();
		return Tiles.First(t => t._isUncovered && t._adjacentMines > 0 && Around(t).Any(n => !n._isUncovered && !n._isOccupied));
	}

	[Fact]
	public void BothButtonsOnARightlyMarkedNumberOpenItsNeighbours()
	{
		Tile number = OpenNumber();
		foreach (Tile zombie in Around(number).Where(n => n._isOccupied))
		{
			Pointer.Click(zombie, Pointer.Right);
		}
		Tile[] free = Around(number).Where(n => !n._isUncovered && !n._isMarked).ToArray();

		Pointer.Press(number, Pointer.Left);
		Pointer.Press(number, Pointer.Right);
		Pointer.Wait(GameScene.FrameTime);
		Assert.All(free, n => Assert.Equal(".", Shown(n)));
		Pointer.Release(Pointer.Left);
		Pointer.Release(Pointer.Right);
		Pointer.Wait(GameScene.FrameTime);

		Assert.All(free, n => Assert.True(n._isUncovered));
		Assert.All(Around(number).Where(n => n._isOccupied), n => Assert.False(n._isUncovered));
		Assert.Equal(10, player._hp);
	}

	[Fact]
	public void BothButtonsWithAWrongMarkOpenTheZombieThatAttacks()
	{
		Tile number = Tiles.First(t => t._adjacentMines == 1 && !t._isOccupied && Around(t).Count(n => !n._isOccupied) > 0);
		Pointer.Click(number, Pointer.Left);
		Pointer.Click(Around(number).First(n => !n._isOccupied && !n._isUncovered), Pointer.Right);

		Pointer.ClickBoth(number);

		Tile zombie = Around(number).Single(n => n._isOccupied);
		Assert.True(zombie._isUncovered);
		Assert.Equal("Z", Shown(zombie));
		Assert.Equal(8, player._hp);
	}

	[Fact]
	public void BothButtonsWithTooFewMarksOpenNothing()
	{
		Tile number = OpenNumber();
		int open = Tiles.Count(t => t._isUncovered);

		Pointer.ClickBoth(number);

		Assert.Equal(open, Tiles.Count(t => t._isUncovered));
		Assert.All(Around(number).Where(n => !n._isUncovered), n => Assert.Equal("#", Shown(n)));
	}

	[Fact]
	public void TheGridIsClearedWhenTheLastFreeTileOpens()
	{
		Tile[] free = Tiles.Where(t => !t._isOccupied).ToArray();
		foreach (Tile tile in free.Take(free.Length - 1))
		{
			Pointer.Click(tile, Pointer.Left);
		}
		Assert.False(grid.isCleared);

		Pointer.Click(free.Last(), Pointer.Left);

		Assert.True(grid.isCleared);
	}

	[Fact]
	public void SteppingOnAZombieHurtsAndShowsIt()
	{
		Tile zombie = Tiles.First(t => t._isOccupied);

		Pointer.Click(zombie, Pointer.Left);

		Assert.Equal(8, player._hp);
		Assert.Equal("8", hud.playerHPNum.text);
		Assert.True(hud.playerHit.gameObject.activeSelf);
		Assert.Equal("Z", Shown(zombie));
		Assert.Equal("<color=#ff0000>zombie</color>", hud.topMidName.text);
		Assert.Equal("8", hud.topMidBarNum.text);
		Assert.Equal("<color=#ff0000>2</color> dmg", hud.topMidLine1[0].text);
	}

	// an entity that is no NPC: it cannot attack, and opens as a mine
	class Mine : Entity
	{
		public override void Init(Tile tile)
		{
		}
	}

	[Fact]
	public void SteppingOnAnEntityThatIsNoNPCOpensItAsAMine()
	{
		Tile tile = Tiles.First(t => !t._isOccupied && t._adjacentMines > 0);
		tile._isOccupied = true;
		tile._entity = tile.gameObject.AddComponent<Mine>();

		Pointer.Click(tile, Pointer.Left);

		Assert.Equal("*", Shown(tile));
		Assert.Equal(10, player._hp);
	}

	[Fact]
	public void TheZombiesLastBlowStartsANewGame()
	{
		Grid old = grid;
		player._hp = 2;

		Pointer.Click(Tiles.First(t => t._isOccupied), Pointer.Left);
		Pointer.Wait(GameScene.FrameTime);

		Assert.NotSame(old, grid);
		Assert.All(Tiles, t => Assert.False(t._isUncovered));
		Assert.Equal(10, player._hp);
		Assert.Null(player.LHand._loot);
	}
}
