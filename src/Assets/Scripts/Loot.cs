/*
 * Rolls the loot that lies on a tile: Init picks a gun (damage and capacity from parallel arrays)
 * or water, places it over the tile on the loot layer and attaches its model; Reload and Unload
 * move rounds between a gun and the player's pool for its ammo type.
 */
using UnityEngine;

public class Loot : MonoBehaviour
{
	public LootManager.lootTypes _type;
	public string _name;
	public int _dmg;
	public int _ammo;
	public int _maxAmmo;
	public LootManager.ammoTypes _ammoType;

	// the guns that can drop, each with its own ammo type
	private static string[] _gunNames = { "pistol", "shotgun", "rifle" };
	private static int[] _gunDmg = { 2, 5, 3 };
	private static int[] _gunMaxAmmo = { 8, 2, 6 };
	private const int WATER_AMOUNT = 3;

	public void Init(Tile tile)
	{
		if (Random.value < 0.5f)
		{
			int gun = Random.Range(0, _gunNames.Length);
			_type = LootManager.lootTypes.Gun;
			_name = _gunNames[gun];
			_dmg = _gunDmg[gun];
			_maxAmmo = _gunMaxAmmo[gun];
			// The gun index doubles as the ammo type, so the order of _gunNames must match Pistol,
			// Shotgun, Rifle.
			_ammoType = (LootManager.ammoTypes)gun;
		}
		else
		{
			_type = LootManager.lootTypes.Water;
			_name = "water";
			_maxAmmo = WATER_AMOUNT;
		}
		_ammo = Random.Range(1, _maxAmmo + 1);

		name = _name;
		gameObject.layer = LootManager.LOOT_LAYER;
		gameObject.AddComponent<Rigidbody>();
		transform.position = new Vector3(tile._x, 0.1f, tile._y * -1);
		Instantiate(Resources.Load("loot/" + _name) as GameObject).transform.SetParent(transform);
	}

	// fill the gun from the player's rounds of its type
	public void Reload(Player player)
	{
		// A pistol holding 3 of 8 with 4 pistol rounds in the pool takes min(5, 4) = 4, leaving
		// the gun at 7 and the pool at 0.
		int rounds = Mathf.Min(_maxAmmo - _ammo, player._ammo[(int)_ammoType]);
		_ammo += rounds;
		player._ammo[(int)_ammoType] -= rounds;
	}

	public void Unload(Player player)
	{
		player._ammo[(int)_ammoType] += _ammo;
		_ammo = 0;
	}
}
