/*
 * Picks up the loot lying on a tile into this hand. A gun is swapped with whatever the hand holds,
 * and the old item is dropped where the new gun lay; water is added to the player's supply and its
 * object destroyed. Both hand HUDs and the tile display refresh afterwards.
 */
using UnityEngine;

public class Hand : MonoBehaviour
{
    public Player player;
    public Type hand;
    public HandCamera _cameraScript;
    public HUD hud;
    public Loot _loot;

    public enum Type { Left, Right }

    public void PickupLoot(Tile tile)
    {
        // Runs before the type checks, so loot of any type gets this layer.
        tile._loot.gameObject.layer = LootManager.LOOT_LAYER;
        if (tile._loot._type == LootManager.lootTypes.Gun)
        {
            if (_loot != null)
            {
                if (_loot._type == LootManager.lootTypes.Gun)
                {
                    //Unload the previous gun
                    _loot.Unload(player);
                }

                // Held before _loot is overwritten so the old item can be dropped on the tile.
                GameObject go = _loot.gameObject;

                _loot = tile._loot;

                // Read before the new gun moves, so the old item lands exactly where it lay.
                Vector3 tempPos = tile._loot.transform.position;

                // The body is kinematic only while it is moved; y is kept, with x 0 for left, 1
                // for right, and z 2.
                _loot.GetComponent<Rigidbody>().isKinematic = true;
                if (hand == Type.Left)
                {
                    _loot.transform.position = new Vector3(0, _loot.transform.position.y, 2f);
                }
                else if (hand == Type.Right)
                {
                    _loot.transform.position = new Vector3(1, _loot.transform.position.y, 2f);
                }
                _loot.GetComponent<Rigidbody>().isKinematic = false;

                go.transform.position = tempPos;

                tile._loot = go.GetComponent<Loot>();
            }
            else
            {
                _loot = tile._loot;
                tile._loot = null;

                _loot.GetComponent<Rigidbody>().isKinematic = true;
                if (hand == Type.Left)
                {
                    _loot.transform.position = new Vector3(0, _loot.transform.position.y, 2f);
                }
                else if (hand == Type.Right)
                {
                    _loot.transform.position = new Vector3(1, _loot.transform.position.y, 2f);
                }
                _loot.GetComponent<Rigidbody>().isKinematic = false;
            }

            // Runs after any previous gun was unloaded.
            _loot.Reload(player);
        }
        else if (tile._loot._type == LootManager.lootTypes.Water)
        {
            player._water += tile._loot._ammo;

            Destroy(tile._loot.gameObject);
            tile._loot = null;

            hud.UpdatePlayerHUD(player);
        }

        hud.UpdateHandHUD(player.LHand);
        hud.UpdateHandHUD(player.RHand);
        hud.ShowTileLoot(tile);
    }

}
