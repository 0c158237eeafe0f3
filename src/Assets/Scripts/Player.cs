/*
 * Holds the player's stats and ammo pool, and fires a hand's gun at an NPC before refreshing the
 * HUD.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
	public int _hp = 10;
	public int _maxHp = 10;
	public int _water = 0;
	public int _food = 0;
	public int _kills = 0;
	public int[] _ammo = new int[System.Enum.GetNames(typeof(LootManager.ammoTypes)).Length]; // rounds of each ammo type
	public Hand LHand, RHand;

	// fire the gun in hand at the npc
	public void Attack(NPC npc, Hand hand)
	{
		if (hand._loot == null || hand._loot._ammo <= 0)
		{
			return;
		}

		hand._loot._ammo--;
		npc._hp -= hand._loot._dmg;
		hand.hud.EnemyTakeDamage();
		if (npc._hp <= 0)
		{
			// Health stops at 0: an NPC at 3 hit by the shotgun's 5 ends at 0, counts as a kill
			// and shows its dead sprite.
			npc._hp = 0;
			_kills++;
			npc._tile.GetComponent<Image>().sprite = npc._spriteDead;
		}

		hand.hud.UpdatePlayerHUD(this);
		hand.hud.UpdateHandHUD(hand);
		hand.hud.ShowTileEntity(npc);
	}
}
