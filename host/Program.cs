// The host example: does Unity's part for Scavenger Sweeper in a console. It builds the scene, runs the
// frame loop, turns typed commands into pointer events on the tiles, and prints what the screen shows.
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const string Help = "commands: l X Y (left click), r X Y (right click), b X Y (both buttons), h X Y (hover), x (leave the board), q (quit)";

	public static void Main(string[] args)
	{
		GameScene.Start(args.Length > 0 ? int.Parse(args[0]) : System.Environment.TickCount);
		System.Console.WriteLine(Help);
		Print();
		string line;
		while ((line = System.Console.ReadLine()) != null && line.Trim() != "q")
		{
			string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			Grid grid = GameScene.grid;
			int x, y;
			Tile tile = words.Length == 3 && int.TryParse(words[1], out x) && int.TryParse(words[2], out y)
				&& x >= 0 && y >= 0 && x < grid._width && y < grid._height ? grid._tiles[x, y] : null;
			string command = words.Length > 0 ? words[0] : "";
			if (command == "x")
			{
				Pointer.Leave();
			}
			else if (tile == null)
			{
				System.Console.WriteLine(Help);
				continue;
			}
			else if (command == "l" || command == "r")
			{
				Pointer.Click(tile, command == "l" ? Pointer.Left : Pointer.Right);
			}
			else if (command == "b")
			{
				Pointer.ClickBoth(tile);
			}
			else if (command == "h")
			{
				Pointer.Hover(tile);
			}
			else
			{
				System.Console.WriteLine(Help);
				continue;
			}
			Pointer.Wait(GameScene.FrameTime); // a new game starts in the frame after the load
			Print();
		}
	}

	// the board as each tile's sprite shows it (a see-through tile: the loot its camera sees, or _ for bare floor),
	// beside it the minimap, then the HUD texts and images that are shown
	static void Print()
	{
		Grid grid = GameScene.grid;
		Minimap minimap = grid._minimap;
		Texture2D texture = minimap.GetComponent<RawImage>().texture;
		Color[] colors = { minimap._coveredColor, minimap._markedColor, minimap._openColor, minimap._lootColor, minimap._zombieColor };
		System.Console.WriteLine();
		for (int y = 0; y < grid._height; y++)
		{
			string board = "", map = "";
			for (int x = 0; x < grid._width; x++)
			{
				Tile tile = grid._tiles[x, y];
				string sprite = tile.GetComponent<Image>().sprite.name;
				if (sprite == tile.tile_transparent.name)
				{
					sprite = tile._loot != null && tile._loot.gameObject.layer == LootManager.LOOT_LAYER ? tile._loot._name.Substring(0, 1) : "_";
				}
				board += sprite + " ";
				map += "#?.$Z"[System.Array.IndexOf(colors, texture.GetPixel(x, grid._height - 1 - y))];
			}
			System.Console.WriteLine(y + " | " + board + "   " + map);
		}
		System.Console.WriteLine("    " + string.Join(" ", System.Linq.Enumerable.Range(0, grid._width)) + (grid.isCleared ? "   cleared!" : ""));

		HUD hud = grid.hud;
		foreach (FieldInfo field in typeof(HUD).GetFields())
		{
			object value = field.GetValue(hud);
			Text text = value is Text[] ? ((Text[])value)[0] : value as Text;
			if (text != null && text.gameObject.activeSelf && !string.IsNullOrEmpty(text.text))
			{
				System.Console.WriteLine("  " + field.Name + ": " + Regex.Replace(text.text, "<[^>]*>", ""));
			}
			else if (value is Image && ((Image)value).gameObject.activeSelf)
			{
				System.Console.WriteLine("  " + field.Name);
			}
		}
	}
}
