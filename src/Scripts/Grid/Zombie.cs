/*
 * Defines a hostile NPC with 8 hp and 2 damage that finds the player and HUD by scene object name.
 * Its attack lowers the player's hp and restarts the game once hp drops to zero or below.
 */
using UnityEngine;

public class Zombie : NPC
{
	public override void Init(Tile tile)
	{
		player = GameObject.Find("Player").GetComponent<Player>();
		hud = GameObject.Find("UI").GetComponent<HUD>();
		_sprite = hud._sprites[(int)HUD.spriteIndex.Zombie];
		_spriteDead = hud._sprites[(int)HUD.spriteIndex.ZombieDead];
		_isFriendly = false;
		_name = "zombie";
		_maxHp = 8;
		_hp = _maxHp;
		_dmg = 2;
		_tile = tile;
	}

	public override void Attack(Player player)
	{
		hud.PlayerTakeDamage();
		player._hp -= _dmg;
		hud.UpdatePlayerHUD(player);
		if (player._hp <= 0)
		{
			_tile._grid.RestartGame();
		}
	}
}
