// The game's scene, built in code as the Unity scene would hold it (scene files are not written here).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class GameScene
{
	public const float FrameTime = 1f / 60f;

	/// <summary>
	/// Looked up by name on every read instead of being cached, so it gives whichever active object
	/// named Grid GameObject.Find meets first.
	/// </summary>
	public static Grid grid { get { return GameObject.Find("Grid").GetComponent<Grid>(); } }

	// loads the scene and runs its first frame, where Grid's Start lays out the board
	public static void Start(int seed)
	{
		// Seeded before the load, so the draws made in Grid's Start and in Loot.Init come from
		// this seed.
		Random.InitState(seed);
		SceneManager.scenes = new System.Action[] { Build };
		SceneManager.LoadScene(0);
		// LoadScene only queues the load: this frame ends by building the scene, and the next
		// frame runs Start on its new behaviours.
		Engine.RunFrame(FrameTime);
		Engine.RunFrame(FrameTime);
	}

	public static void Build()
	{
		// The previous scene's tiles are gone, so the pointer must forget them, or the next move
		// would send an exit to a tile of the old board.
		Pointer.Reset();
		HUD hud = BuildUI();

		Player player = new GameObject("Player").AddComponent<Player>();
		player.LHand = BuildHand(player, hud, Hand.Type.Left);
		player.RHand = BuildHand(player, hud, Hand.Type.Right);

		Minimap minimap = new GameObject("Minimap").AddComponent<Minimap>();
		minimap.gameObject.AddComponent<RawImage>();
		new GameObject("GridCameras");

		TopCamerasManager topCameras = new GameObject("TopCameras").AddComponent<TopCamerasManager>();
		topCameras._topLeftCam = BuildTopCamera(hud, TopCamera.TopCamType.Left);
		topCameras._topMidCam = BuildTopCamera(hud, TopCamera.TopCamType.Mid);
		topCameras._topRightCam = BuildTopCamera(hud, TopCamera.TopCamType.Right);
		hud._topCamerasManager = topCameras;

		// The template stays in the scene as an active object, so the frame loop also sends Start
		// and Update to its Tile.
		GameObject tilePrefab = new GameObject("Tile");
		tilePrefab.AddComponent<Image>();
		Tile template = tilePrefab.AddComponent<Tile>();
		// Sprites are named by the character the console board prints: index 0 prints as a dot and
		// 1 to 8 as their digits.
		template.tile_nums = new Sprite[9];
		for (int i = 0; i < 9; i++)
		{
			template.tile_nums[i] = new Sprite { name = i == 0 ? "." : "" + i };
		}
		template.tile_mine = new Sprite { name = "*" };
		template.tile_flag = new Sprite { name = "F" };
		template.tile_question = new Sprite { name = "?" };
		template.tile_default = new Sprite { name = "#" };
		// Print shows a tile with this sprite as the first letter of the loot its camera sees, or
		// as an underscore.
		template.tile_transparent = new Sprite { name = "~" };

		Grid grid = new GameObject("Grid").AddComponent<Grid>();
		grid.player = player;
		grid.hud = hud;
		grid._minimap = minimap;
		grid._tilePrefab = tilePrefab;
		grid._width = 9;
		grid._height = 9;
		grid._zombies = 10;
		// UpdateMinimap sizes its texture from this grid, so the link must be set before the
		// minimap is first drawn.
		minimap._grid = grid;
	}

	// every UI element that HUD references, named after its field; the top panel, the arrows and the hit flashes start hidden
	static HUD BuildUI()
	{
		HUD hud = new GameObject("UI").AddComponent<HUD>();
		// Each public field is filled according to its type; fields of any other type, such as
		// _sprites, are set after the loop.
		foreach (FieldInfo field in typeof(HUD).GetFields())
		{
			bool hidden = field.Name.StartsWith("topMid") || field.FieldType == typeof(Image);
			if (field.FieldType == typeof(Text))
			{
				field.SetValue(hud, BuildUIElement<Text>(field.Name, hidden));
			}
			else if (field.FieldType == typeof(Image))
			{
				field.SetValue(hud, BuildUIElement<Image>(field.Name, hidden));
			}
			else if (field.FieldType == typeof(RectTransform))
			{
				// GetComponent returns the first match, which is the RectTransform that
				// BuildUIElement adds before the Image.
				field.SetValue(hud, BuildUIElement<Image>(field.Name, hidden).GetComponent<RectTransform>());
			}
			else if (field.FieldType == typeof(Text[]))
			{
				// Five texts for each array field, all named after the field and sharing its
				// hidden state; Print reads only the first.
				Text[] texts = new Text[5];
				for (int i = 0; i < 5; i++)
				{
					texts[i] = BuildUIElement<Text>(field.Name, hidden);
				}
				field.SetValue(hud, texts);
			}
			else if (field.FieldType == typeof(Sprite))
			{
				field.SetValue(hud, new Sprite { name = field.Name });
			}
			else if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(hud, new GameObject(field.Name));
			}
		}
		hud._sprites = new Sprite[] { new Sprite { name = "_" }, new Sprite { name = "Z" }, new Sprite { name = "x" } };
		hud._windowWidth = Screen.width;
		hud._windowHeight = Screen.height;
		hud._marginSides = 8;
		return hud;
	}

	/// <summary>
	/// Hidden elements are made inactive, so GameObject.Find and the frame loop skip them, and
	/// Print leaves them out until code activates them.
	/// </summary>
	static T BuildUIElement<T>(string name, bool hidden) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		go.SetActive(!hidden);
		return go.AddComponent<T>();
	}

	static Hand BuildHand(Player player, HUD hud, Hand.Type type)
	{
		// The hand object is named Left or Right after its type, and its camera object
		// LeftHandCamera or RightHandCamera.
		Hand hand = new GameObject(type.ToString()).AddComponent<Hand>();
		hand.player = player;
		hand.hud = hud;
		hand.hand = type;
		GameObject cameraGO = new GameObject(type + "HandCamera");
		cameraGO.AddComponent<Camera>();
		hand._cameraScript = cameraGO.AddComponent<HandCamera>();
		return hand;
	}

	static TopCamera BuildTopCamera(HUD hud, TopCamera.TopCamType type)
	{
		GameObject cameraGO = new GameObject("Top" + type + "Camera");
		cameraGO.AddComponent<Camera>();
		TopCamera topCamera = cameraGO.AddComponent<TopCamera>();
		topCamera._camType = type;
		topCamera.hud = hud;
		return topCamera;
	}
}
