/*
 * Draws the grid as a texture with one pixel per tile, coloured by what the player knows of the
 * tile; UpdateMinimap makes the texture on its first call, hands it to the RawImage and repaints
 * every tile.
 */
using UnityEngine;
using UnityEngine.UI;

public class Minimap : MonoBehaviour
{
	public Grid _grid;
	public Texture2D _texture;
	public Color _coveredColor = new Color(0.5f, 0.5f, 0.5f);
	public Color _markedColor = new Color(1f, 0.85f, 0f);
	public Color _openColor = new Color(0.9f, 0.9f, 0.9f);
	public Color _lootColor = new Color(0f, 0.7f, 1f);
	public Color _zombieColor = new Color(1f, 0f, 0f);

	// one pixel a tile, the top row of the grid at the top of the texture
	public void UpdateMinimap()
	{
		// Created on the first update, so _grid must be set before then.
		if (_texture == null)
		{
			_texture = new Texture2D(_grid._width, _grid._height);
			GetComponent<RawImage>().texture = _texture;
		}

		foreach (Tile tile in _grid._tiles)
		{
			_texture.SetPixel(tile._x, _grid._height - 1 - tile._y, TileColor(tile));
		}
		_texture.Apply();
	}

	/// <summary>
	/// A covered tile hides what it holds; an uncovered one shows a zombie ahead of loot.
	/// </summary>
	private Color TileColor(Tile tile)
	{
		if (!tile._isUncovered)
		{
			return tile._isMarked ? _markedColor : _coveredColor;
		}
		if (tile._entity != null)
		{
			return _zombieColor;
		}
		if (tile._loot != null)
		{
			return _lootColor;
		}
		return _openColor;
	}
}
