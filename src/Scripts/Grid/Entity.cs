/*
 * Base for what stands on a tile, each set up by its own Init.
 */
using UnityEngine;

public abstract class Entity : MonoBehaviour
{
	public Player player;
	public HUD hud;
	public Sprite _sprite;
	public Sprite _spriteDead;
	public string _name;
	public Tile _tile;

	public abstract void Init(Tile tile);
}
