// Delivers the pointer events that Unity's EventSystem delivers to a Tile: entering a new tile first sends
// the old one its exit, and a release goes to the tile that got the press. Each action lets its frames run.
using UnityEngine;
using UnityEngine.EventSystems;

public static class Pointer
{
	public const int Left = 0, Right = 1;

	static Tile _over;
	static Tile _pressed;

	public static void Reset()
	{
		_over = null;
		_pressed = null;
	}

	public static void MoveTo(Tile tile)
	{
		if (tile == _over)
		{
			return;
		}
		if (_over != null)
		{
			_over.OnPointerExit(new PointerEventData());
		}
		_over = tile;
		if (tile != null)
		{
			tile.OnPointerEnter(new PointerEventData());
		}
	}

	public static void Press(Tile tile, int button)
	{
		MoveTo(tile);
		Input.SetMouseButton(button, true);
		_pressed = tile;
		tile.OnPointerDown(new PointerEventData());
	}

	public static void Release(int button)
	{
		Input.SetMouseButton(button, false);
		_pressed.OnPointerUp(new PointerEventData());
	}

	public static void Click(Tile tile, int button)
	{
		Press(tile, button);
		Wait(GameScene.FrameTime);
		Release(button);
		Wait(GameScene.FrameTime);
	}

	// both buttons pressed over the tile, then released
	public static void ClickBoth(Tile tile)
	{
		Press(tile, Left);
		Press(tile, Right);
		Wait(GameScene.FrameTime);
		Release(Left);
		Release(Right);
		Wait(GameScene.FrameTime);
	}

	public static void Hover(Tile tile)
	{
		MoveTo(tile);
		Wait(1f);
	}

	public static void Leave()
	{
		MoveTo(null);
		Wait(GameScene.FrameTime);
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds - 0.0001f; t += GameScene.FrameTime)
		{
			Engine.RunFrame(GameScene.FrameTime);
		}
	}
}
