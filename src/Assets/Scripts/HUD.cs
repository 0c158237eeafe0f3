/*
 * Drives a Unity canvas HUD with three areas: bottom-left and bottom-right hand panels for a held
 * gun's name, clip bar and damage; a player panel for HP, food, water and kills; and a top-middle
 * panel for the loot or zombie on a tile. Callers push state in through the public Update, Show
 * and Toggle methods. Every displayed number has the digit 0 replaced by the letter o. Text lines
 * are written to indexes 0 to 4 of each line array. ShowTileLoot also rewrites the hand panels'
 * damage text and arrows, so the top and hand panels share display state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class HUD : MonoBehaviour
{
	public TopCamerasManager _topCamerasManager;
	public Sprite[] _sprites;

	public enum spriteIndex { None, Zombie, ZombieDead };

	//canvas UI sprites
	public Image playerHit, enemyHit;
	/// <summary>
	/// Sprites swapped onto bar Images: friendly and enemy for NPC health, ammo for gun clips,
	/// water for water loot.
	/// </summary>
	public Sprite hpbar_friendly, hpbar_enemy, hpbar_ammo, hpbar_water;

	/// <summary>
	/// Read by HandCamera to turn its pixel size into viewport fractions.
	/// </summary>
	public int _windowWidth;
	public int _windowHeight;
	public int _marginSides;

	public GameObject margin_bottom;

    public Text topMidName;
	public RectTransform topMidBar_BG;
	public RectTransform topMidBar;
    public Text topMidBarNum;
	public Image topMidUpArrow1, topMidDownArrow1, topMidUpArrow2, topMidDownArrow2;
	/// <summary>
	/// Every loop here writes indexes 0 to 4, so each line array needs at least five elements.
	/// </summary>
	public Text[] topMidLine1, topMidLine2;

	public Text btmLeftName;
	public RectTransform btmLeftBar_BG;
	public RectTransform btmLeftBar;
	public Text btmLeftBarNum;
	/// <summary>
	/// Shows the player's reserve ammo for the held gun's ammo type; UpdateHandAmmo turns it on.
	/// </summary>
	public Text btmLeftBarTextR;
	public Text[] btmLeftLine1, btmLeftLine2;
	public Image btmLeftUpArrow, btmLeftDownArrow;

	public Text playerName;
	public RectTransform playerHP_BG;
	public RectTransform playerHP;
	public Text playerHPNum;
	/// <summary>
	/// UpdatePlayerFood writes to playerDMG and UpdatePlayerWater writes to playerDEF.
	/// </summary>
	public Text[] playerDMG, playerDEF;
	public Text playerKills;

	public Text btmRightName;
	public RectTransform btmRightBar_BG;
	public RectTransform btmRightBar;
    public Text btmRightBarTextL;
	public Text btmRightBarNum;
	public Text[] btmRightLine1, btmRightLine2;
	public Image btmRightUpArrow, btmRightDownArrow;

// LEFT HAND
////////////////////////////////////////////////////////////////////////////////////////////////
	public void ToggleBtmLeftBarTextR(bool trueOrFalse)
	{
		btmLeftBarTextR.gameObject.SetActive(trueOrFalse);
	}

	
	public void ToggleBtmLeftLine1(bool trueOrFalse)
	{
		for(int i = 0; i < 5; i++)
		{
			btmLeftLine1[i].gameObject.SetActive(trueOrFalse);
		}
	}

	
	public void ToggleBtmLeftLine2(bool trueOrFalse)
	{
		for(int i = 0; i < 5; i++)
		{
			btmLeftLine2[i].gameObject.SetActive(trueOrFalse);
		}
	}

	
	/// <summary>
	/// Same effect as calling ToggleBtmLeftLine1 and ToggleBtmLeftLine2 with the same value.
	/// </summary>
	public void ToggleBtmLeftLines(bool trueOrFalse)
	{
		for(int i = 0; i < 5; i++)
		{
			btmLeftLine1[i].gameObject.SetActive(trueOrFalse);
			btmLeftLine2[i].gameObject.SetActive(trueOrFalse);
		}
	}


	/// <summary>
	/// Hiding also hides the reserve ammo text, but showing leaves it as it was, because
	/// UpdateHandAmmo enables it itself; the hand arrows are not touched here.
	/// </summary>
	public void ToggleBtmLeft_UI(bool trueOrFalse)
	{
		btmLeftBar.gameObject.SetActive(trueOrFalse);
		btmLeftBar_BG.gameObject.SetActive(trueOrFalse);
		btmLeftBarNum.gameObject.SetActive(trueOrFalse);
		btmLeftName.gameObject.SetActive(trueOrFalse);
		ToggleBtmLeftLines(trueOrFalse);
		if(!trueOrFalse)
		{
			ToggleBtmLeftBarTextR(trueOrFalse);
		}
	}
////////////////////////////////////////////////////////////////////////////////////////////////

// RIGHT HAND
////////////////////////////////////////////////////////////////////////////////////////////////
	public void ToggleBtmRightBarTextL(bool trueOrFalse)
	{
		btmRightBarTextL.gameObject.SetActive(trueOrFalse);
	}


	public void ToggleBtmRightLine1(bool trueOrFalse)
	{
		for(int i = 0; i < 5; i++)
		{
			btmRightLine1[i].gameObject.SetActive(trueOrFalse);
		}
	}

	
	public void ToggleBtmRightLine2(bool trueOrFalse)
	{
		for(int i = 0; i < 5; i++)
		{
			btmRightLine2[i].gameObject.SetActive(trueOrFalse);
		}
	}

	
	public void ToggleBtmRightLines(bool trueOrFalse)
	{
		for(int i = 0; i < 5; i++)
		{
			btmRightLine1[i].gameObject.SetActive(trueOrFalse);
			btmRightLine2[i].gameObject.SetActive(trueOrFalse);
		}
	}



	/// <summary>
	/// Mirror of ToggleBtmRight_UI's left counterpart: hiding also hides the reserve text, showing
	/// leaves it alone.
	/// </summary>
	public void ToggleBtmRight_UI(bool trueOrFalse)
	{
		btmRightBar.gameObject.SetActive(trueOrFalse);
		btmRightBar_BG.gameObject.SetActive(trueOrFalse);
		btmRightBarNum.gameObject.SetActive(trueOrFalse);
		btmRightName.gameObject.SetActive(trueOrFalse);
		ToggleBtmRightLines(trueOrFalse);
		if(!trueOrFalse)
		{
			ToggleBtmRightBarTextL(trueOrFalse);
		}
	}
////////////////////////////////////////////////////////////////////////////////////////////////

	public void UpdateHandDMG(Hand hand, bool isBetter = false)
	{
		// Concatenating with an empty string turns the int into text, then zeros become the letter
		// o, so a damage of 10 shows as "1o".
		string s = "" + hand._loot._dmg;
		s = s.Replace("0", "o");
		if(hand.hand == Hand.Type.Left)
		{
			for(int i = 0; i < 5; i++)
			{
				// Green marks the held gun as better, red as worse; the left panel puts the number
				// before "dmg" and the right panel after it.
				if(isBetter)
				{
					btmLeftLine1[i].text = "<color=#00ff12>" + s + "</color> dmg";
				}
				else
				{
					btmLeftLine1[i].text = "<color=#ff0000>" + s + "</color> dmg";
				}
			}
		}
		else if(hand.hand == Hand.Type.Right)
		{
			for(int i = 0; i < 5; i++)
			{
				if(isBetter)
				{
					btmRightLine1[i].text = "dmg <color=#00ff12>" + s + "</color>";
				}
				else
				{
					btmRightLine1[i].text = "dmg <color=#ff0000>" + s + "</color>";
				}
			}
		}
	}

	/// <summary>
	/// Reads hand._loot without a null check, so callers must pass a hand holding loot; a loaded
	/// gun is orange, an empty clip grey.
	/// </summary>
	public void UpdateHandName(Hand hand)
	{
		if(hand.hand == Hand.Type.Left)
		{
			if(hand._loot._ammo > 0)
				btmLeftName.text = "<color=#ff9600>" + hand._loot._name + "</color>";
			else
				btmLeftName.text = "<color=#c0c0c0>" + hand._loot._name + "</color>";
		}
		else if(hand.hand == Hand.Type.Right)
		{
			if(hand._loot._ammo > 0)
				btmRightName.text = "<color=#ff9600>" + hand._loot._name + "</color>";
			else
				btmRightName.text = "<color=#c0c0c0>" + hand._loot._name + "</color>";
		}
	}

	public void UpdateHandAmmo(Hand hand)
	{
		// The reserve count is indexed by the ammo type cast to int, so player._ammo needs an
		// entry for every ammo type value.
		int playerAmmo = hand.player._ammo[(int)hand._loot._ammoType];
		string sPlayerAmmo = "" + playerAmmo;
		sPlayerAmmo = sPlayerAmmo.Replace("0", "o");

		if(hand.hand == Hand.Type.Left)
		{
			ToggleBtmLeftBarTextR(true);
			btmLeftBar.GetComponent<Image>().sprite = hpbar_ammo;
			// The width is clip over capacity times 70 at a fixed height of 6; the float cast
			// avoids integer division, so 6 of 12 gives 35 rather than 0. _maxAmmo must be
			// positive for a finite width.
			btmLeftBar.sizeDelta = new Vector2((float)hand._loot._ammo/hand._loot._maxAmmo * 70, 6);
			string s = "" + hand._loot._ammo;
			s = s.Replace("0", "o");
			btmLeftBarNum.text = s;
			// With an empty clip the number is hidden and the bar shrinks to zero width.
			if(hand._loot._ammo > 0)
			{
				btmLeftBarNum.gameObject.SetActive(true);
			}
			else
			{
				btmLeftBarNum.gameObject.SetActive(false);
			}
			// Reserve ammo shows orange while any remains and grey at zero.
			if(playerAmmo > 0)
				btmLeftBarTextR.text = "<color=#ff9600>" + sPlayerAmmo + "</color>";
			else
				btmLeftBarTextR.text = "<color=#c0c0c0>" + sPlayerAmmo + "</color>";
		}
		else if(hand.hand == Hand.Type.Right)
		{
			ToggleBtmRightBarTextL(true);
			btmRightBar.GetComponent<Image>().sprite = hpbar_ammo;
			btmRightBar.sizeDelta = new Vector2((float)hand._loot._ammo/hand._loot._maxAmmo * 70, 6);
			string s = "" + hand._loot._ammo;
			s = s.Replace("0", "o");
			btmRightBarNum.text = s;
			if(hand._loot._ammo > 0)
			{
				btmRightBarNum.gameObject.SetActive(true);
			}
			else
			{
				btmRightBarNum.gameObject.SetActive(false);
			}
			if(playerAmmo > 0)
				btmRightBarTextL.text = "<color=#ff9600>" + sPlayerAmmo + "</color>";
			else
				btmRightBarTextL.text = "<color=#c0c0c0>" + sPlayerAmmo + "</color>";
		}
	}

	/// <summary>
	/// A null loot shows an "empty" slot; a Gun fills the panel; any other loot type leaves the
	/// panel as it was.
	/// </summary>
	public void UpdateHandHUD(Hand hand)
	{
		if(hand._loot != null)
		{
			if(hand.hand == Hand.Type.Left)
			{
				if(hand._loot._type == LootManager.lootTypes.Gun)
				{
					ToggleBtmLeft_UI(true);
					ToggleBtmLeftLine2(false);

					// UpdateHandDMG runs with its default isBetter of false, so a freshly shown
					// hand's damage starts red.
					UpdateHandName(hand);
					UpdateHandAmmo(hand);
					UpdateHandDMG(hand);
				}
			}
			else if(hand.hand == Hand.Type.Right)
			{
				if(hand._loot._type == LootManager.lootTypes.Gun)
				{
					ToggleBtmRight_UI(true);
					ToggleBtmRightLine2(false);
					UpdateHandName(hand);
					UpdateHandAmmo(hand);
					UpdateHandDMG(hand);
				}
			}
			
		}
		else
		{
			if(hand.hand == Hand.Type.Left)
			{
				// Hide everything, then re-enable only the name and bar background, so the slot
				// shows an empty frame labelled "empty".
				ToggleBtmLeft_UI(false);
				btmLeftName.gameObject.SetActive(true);
				btmLeftBar_BG.gameObject.SetActive(true);
				btmLeftName.text = "<color=#c0c0c0>empty</color>";
			}
			else if(hand.hand == Hand.Type.Right)
			{
				ToggleBtmRight_UI(false);
				btmRightName.gameObject.SetActive(true);
				btmRightBar_BG.gameObject.SetActive(true);
				btmRightName.text = "<color=#c0c0c0>empty</color>";
			}
		}
	}
////////////////////////////////////////////////////////////////////////////////////////////////

	public void UpdatePlayerHUD(Player player)
	{
		UpdatePlayerHP(player);
		UpdatePlayerWater(player);
		UpdatePlayerFood(player);
		UpdatePlayerKills(player);
	}
	
	private void UpdatePlayerHP(Player player)
	{
		// Same 70-unit scaling as the ammo bars: 25 of 100 HP gives a width of 17.5.
		playerHP.sizeDelta = new Vector2((float)player._hp/player._maxHp * 70, 6);
		string s = "" + player._hp;
		s = s.Replace("0", "o");
		playerHPNum.text = s;
	}
	
	private void UpdatePlayerFood(Player player)
	{
		string s = "" + player._food;
		s = s.Replace("0", "o");
		// Food shows green above zero and grey at zero or below.
		if(player._food > 0)
		{
			for(int i = 0; i < 5; i++)
			{
				playerDMG[i].text = "<color=#00ff12>" + s + "</color> food";
			}
		}
		else
		{
			for(int i = 0; i < 5; i++)
			{
				playerDMG[i].text = "<color=#c0c0c0>" + s + "</color> food";
			}
		}
	}
	private void UpdatePlayerWater(Player player)
	{
		string s = "" + player._water;
		s = s.Replace("0", "o");
		if(player._water > 0)
		{
			for(int i = 0; i < 5; i++)
			{
				playerDEF[i].text = "<color=#00aeff>" + s + "</color> water";
			}
		}
		else
		{
			for(int i = 0; i < 5; i++)
			{
				playerDEF[i].text = "<color=#c0c0c0>" + s + "</color> water";
			}
		}
	}

	
	private void UpdatePlayerKills(Player player)
	{
		// The kill count is assigned as text first, then its zeros are replaced in place.
		playerKills.text = "" + player._kills;
		playerKills.text = playerKills.text.Replace("0", "o");
	}

	/// <summary>
	/// Flashes the enemy-hit overlay for 0.05 seconds. Repeated calls start overlapping coroutines,
	/// and the first one to finish hides the overlay.
	/// </summary>
	public void EnemyTakeDamage()
	{
		enemyHit.gameObject.SetActive(true);
		StartCoroutine(EnemyHitAnim(0.05f));
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so the flash length follows Time.timeScale.
	/// </summary>
	IEnumerator EnemyHitAnim(float delay)
	{
		yield return new WaitForSeconds(delay);
		enemyHit.gameObject.SetActive(false);
	}

	public void PlayerTakeDamage()
	{
		playerHit.gameObject.SetActive(true);
		StartCoroutine(PlayerHitAnim(0.05f));
	}

	IEnumerator PlayerHitAnim(float delay)
	{
		yield return new WaitForSeconds(delay);
		playerHit.gameObject.SetActive(false);
	}

	public void ToggleTopMidLine1(bool trueOrFalse)
	{
		for(int i = 0; i < 5; i++)
		{
			topMidLine1[i].gameObject.SetActive(trueOrFalse);
		}
	}

	
	public void ToggleTopMidLine2(bool trueOrFalse)
	{
		for(int i = 0; i < 5; i++)
		{
			topMidLine2[i].gameObject.SetActive(trueOrFalse);
		}
	}

	
	public void ToggleTopMidLines(bool trueOrFalse)
	{
		for(int i = 0; i < 5; i++)
		{
			topMidLine1[i].gameObject.SetActive(trueOrFalse);
			topMidLine2[i].gameObject.SetActive(trueOrFalse);
		}
	}

	public void ToggleTopMidArrows1(bool trueOrFalse)
	{
		topMidUpArrow1.gameObject.SetActive(trueOrFalse);
		topMidDownArrow1.gameObject.SetActive(trueOrFalse);
	}

	public void ToggleTopMidArrows2(bool trueOrFalse)
	{
		topMidUpArrow2.gameObject.SetActive(trueOrFalse);
		topMidDownArrow2.gameObject.SetActive(trueOrFalse);
	}

	public void ToggleTopMidArrows(bool trueOrFalse)
	{
		topMidUpArrow1.gameObject.SetActive(trueOrFalse);
		topMidDownArrow1.gameObject.SetActive(trueOrFalse);
		topMidUpArrow2.gameObject.SetActive(trueOrFalse);
		topMidDownArrow2.gameObject.SetActive(trueOrFalse);
	}

	public void ToggleHandArrows(bool trueOrFalse)
	{
		btmLeftUpArrow.gameObject.SetActive(trueOrFalse);
		btmLeftDownArrow.gameObject.SetActive(trueOrFalse);
		btmRightUpArrow.gameObject.SetActive(trueOrFalse);
		btmRightDownArrow.gameObject.SetActive(trueOrFalse);
	}

	

	/// <summary>
	/// Shows or hides the whole top panel, including both arrow pairs and both text lines.
	/// </summary>
	public void ToggleTopMid_UI(bool trueOrFalse)
	{
		topMidBar.gameObject.SetActive(trueOrFalse);
		topMidBar_BG.gameObject.SetActive(trueOrFalse);
		topMidBarNum.gameObject.SetActive(trueOrFalse);
		topMidName.gameObject.SetActive(trueOrFalse);

		ToggleTopMidArrows(trueOrFalse);
		ToggleTopMidLines(trueOrFalse);
	}

	/// <summary>
	/// With loot on the tile, the top camera is enabled and aimed at the tile, and the panel is
	/// filled for Gun or Water; other types only move the camera. Without loot, the camera, name,
	/// bar, lines and every arrow are hidden.
	/// </summary>
	public void ShowTileLoot(Tile tile)
	{
		if(tile._loot != null)
		{
			_topCamerasManager._topMidCam.gameObject.SetActive(true);
			_topCamerasManager._topMidCam.LookAtTile(tile);


			if(tile._loot._type == LootManager.lootTypes.Gun)
			{
				topMidName.gameObject.SetActive(true);
				topMidBar.gameObject.SetActive(true);
				topMidBar_BG.gameObject.SetActive(true);
				ToggleTopMidLine1(true);
				ToggleTopMidLine2(true);

				// A gun's clip reuses _ammo and _maxAmmo for the top bar, with the same scaling
				// and zero-clip handling as the hand bars.
				topMidBar.GetComponent<Image>().sprite = hpbar_ammo;
				
				topMidBar.sizeDelta = new Vector2((float)tile._loot._ammo/tile._loot._maxAmmo * 70, 6);
				string s = "" + tile._loot._ammo;
				s = s.Replace("0", "o");
				topMidBarNum.text = s;
				if(tile._loot._ammo > 0)
				{
					topMidName.text = "<color=#ff9600>" + tile._loot._name + "</color>";
					topMidBarNum.gameObject.SetActive(true);
				}
				else
				{
					topMidName.text = "<color=#c0c0c0>" + tile._loot._name + "</color>";
					topMidBarNum.gameObject.SetActive(false);
				}

				// Every arrow is cleared first, so the comparisons below switch on only the ones
				// that apply to this tile.
				ToggleTopMidArrows(false);
				ToggleHandArrows(false);

				// The held gun is compared with the tile's gun. If the tile gun is stronger, the
				// hand's damage turns red with a down arrow; if weaker, green with an up arrow; if
				// equal, green with no arrow. For example, tile 8 against left hand 5 shows a red
				// "5 dmg" and the left down arrow.
				if(tile._grid.player.LHand._loot != null)
				{
					if(tile._loot._dmg > tile._grid.player.LHand._loot._dmg)
					{
						UpdateHandDMG(tile._grid.player.LHand);
						btmLeftDownArrow.gameObject.SetActive(true);
					}
					else if (tile._loot._dmg < tile._grid.player.LHand._loot._dmg)
					{
						btmLeftUpArrow.gameObject.SetActive(true);
						UpdateHandDMG(tile._grid.player.LHand, true);
					}
					else
					{
						// In the equal case the arrows are already off from the clearing above.
						UpdateHandDMG(tile._grid.player.LHand, true);
						btmLeftDownArrow.gameObject.SetActive(false);
					}
				}
				if(tile._grid.player.RHand._loot != null)
				{
					if(tile._loot._dmg > tile._grid.player.RHand._loot._dmg)
					{
						UpdateHandDMG(tile._grid.player.RHand);
						btmRightDownArrow.gameObject.SetActive(true);
					}
					else if (tile._loot._dmg < tile._grid.player.RHand._loot._dmg)
					{
						btmRightUpArrow.gameObject.SetActive(true);
						UpdateHandDMG(tile._grid.player.RHand, true);
					}
					else
					{
						UpdateHandDMG(tile._grid.player.RHand, true);
						btmRightDownArrow.gameObject.SetActive(false);
					}
				}

				UpdateLootCompareDMG(tile._loot._dmg, tile._grid.player.LHand);
				UpdateLootCompareDMG(tile._loot._dmg, tile._grid.player.RHand);
			}
			else if(tile._loot._type == LootManager.lootTypes.Water)
			{
				topMidName.gameObject.SetActive(true);
				topMidBar.gameObject.SetActive(true);
				topMidBar_BG.gameObject.SetActive(true);
				ToggleTopMidLine1(true);
				ToggleTopMidLine2(false);

				ToggleTopMidArrows(false);
				ToggleHandArrows(false);
				
				topMidBar.GetComponent<Image>().sprite = hpbar_water;

				topMidBar.sizeDelta = new Vector2((float)tile._loot._ammo/tile._loot._maxAmmo * 70, 6);
				string s = "" + tile._loot._ammo;
				s = s.Replace("0", "o");
				topMidBarNum.text = s;
				if(tile._loot._ammo > 0)
				{
					topMidName.text = "<color=#00aeff>" + tile._loot._name + "</color>";
					topMidBarNum.gameObject.SetActive(true);
					
					for(int i = 0; i < 5; i++)
					{
						topMidLine1[i].text = "<color=#00ff12>" + s + "</color> water";
						topMidLine1[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -30);
					}
					topMidUpArrow1.gameObject.SetActive(true);
				}
				else
				{
					topMidName.text = "<color=#c0c0c0>" + tile._loot._name + "</color>";
					topMidBarNum.gameObject.SetActive(false);
					
					for(int i = 0; i < 5; i++)
					{
						topMidLine1[i].text = "<color=#c0c0c0>" + s + "</color> water";
						topMidLine1[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -30);
					}
				}	
			}

		}
		else
		{
			_topCamerasManager._topMidCam.gameObject.SetActive(false);
			topMidName.gameObject.SetActive(false);
			topMidBar.gameObject.SetActive(false);
			topMidBar_BG.gameObject.SetActive(false);
			ToggleTopMidArrows(false);
			ToggleHandArrows(false);
			ToggleTopMidLines(false);
		}
	}

	/// <summary>
	/// Looks the minimap up by object name on every call; without an object named "Minimap" that
	/// has a Minimap component, this throws a NullReferenceException.
	/// </summary>
	public void UpdateMinimap()
	{
		GameObject.Find("Minimap").GetComponent<Minimap>().UpdateMinimap();
	}

	public void ShowTileEntity(Entity entity)
	{
		// Only entities that are both NPC and Zombie are shown; any other entity leaves the top
		// panel unchanged.
		if(entity is NPC && entity is Zombie)
		{
			ToggleTopMid_UI(true);
			ToggleTopMidArrows(false);
			UpdateEnemyName((NPC)entity);
			UpdateEnemyHP((NPC)entity);
			UpdateEnemyDMG((NPC)entity);
			ToggleTopMidLine2(false);
		} 
	}

	/// <summary>
	/// A living friendly NPC is green and a living hostile one red; at 0 HP or below the name is
	/// grey either way.
	/// </summary>
	private void UpdateEnemyName(NPC enemy)
	{
		if(enemy._hp > 0)
		{
			if(enemy._isFriendly)
			{
				topMidName.text = "<color=#00ff12>" + enemy._name + "</color>";
			}
			else
			{
				topMidName.text = "<color=#ff0000>" + enemy._name + "</color>";
			}
		}
		else
		{
			topMidName.text = "<color=#c0c0c0>" + enemy._name + "</color>";
		}
	}

	private void UpdateEnemyHP(NPC enemy)
	{
		if(enemy._isFriendly)
		{
			topMidBar.GetComponent<Image>().sprite = hpbar_friendly;
		}
		else
		{
			topMidBar.GetComponent<Image>().sprite = hpbar_enemy;
		}

		// The bar uses the same 70-unit scaling; at 0 HP it has zero width and its number is
		// hidden.
		topMidBar.sizeDelta = new Vector2((float)enemy._hp/enemy._maxHp * 70, 6);
		string s = "" + enemy._hp;
		s = s.Replace("0", "o");
		topMidBarNum.text = s;
		if(enemy._hp > 0)
		{
			topMidBarNum.gameObject.SetActive(true);
		}
		else
		{
			topMidBarNum.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A dead enemy hides both text lines instead of showing damage.
	/// </summary>
	private void UpdateEnemyDMG(NPC enemy)
	{
		if(enemy._hp > 0)
		{
			string s = "" + enemy._dmg;
			s = s.Replace("0", "o");
			for(int i = 0; i < 5; i++)
			{
				topMidLine1[i].text = "<color=#ff0000>" + s + "</color> dmg";
				topMidLine1[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(-62, -30);
			}
		}
		else
		{
			ToggleTopMidLines(false);
		}
	}

	private void UpdateEnemyDEF(NPC enemy)
	{
		if(enemy._hp > 0)
		{
			string s = "" + 2;
			s = s.Replace("0", "o");
			for(int i = 0; i < 5; i++)
			{
				topMidLine2[i].text = "def <color=#00aeff>" + s + "</color>";
			}
		}
		else
		{
			ToggleTopMidLines(false);
		}
	}

	/// <summary>
	/// gunIsBetter is true when the tile gun's damage is higher than the hand's, false when lower,
	/// and null when equal. For example, loot 8 against hand 5 gives true: a green "8 dmg" with the
	/// up arrow. An equal pair gives red text with no arrow.
	/// </summary>
	private void UpdateLootCompareDMG(int lootDmg, Hand hand)
	{
		string s = "" + lootDmg;
		s = s.Replace("0", "o");

		bool? gunIsBetter = null;
		int handDmg = 0;
		if(hand._loot != null)
			handDmg = hand._loot._dmg;
		if(lootDmg > handDmg)
		{
			gunIsBetter = true;
		}
		else if(lootDmg < handDmg)
		{
			gunIsBetter = false;
		}

		if(hand.hand == Hand.Type.Left)
		{
			if(gunIsBetter != null)
			{
				if(gunIsBetter == true)
				{
					topMidUpArrow1.gameObject.SetActive(true);
					topMidDownArrow1.gameObject.SetActive(false);

					for(int i = 0; i < 5; i++)
					{
						topMidLine1[i].text = "<color=#00ff12>" + s + "</color> dmg";
						topMidLine1[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(-62, -30);
					}
				}
				else if(gunIsBetter == false)
				{
					topMidUpArrow1.gameObject.SetActive(false);
					topMidDownArrow1.gameObject.SetActive(true);

					for(int i = 0; i < 5; i++)
					{
						topMidLine1[i].text = "<color=#ff0000>" + s + "</color> dmg";
						topMidLine1[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(-62, -30);
					}
				}
			}
			else
			{
				topMidUpArrow1.gameObject.SetActive(false);
				topMidDownArrow1.gameObject.SetActive(false);
				for(int i = 0; i < 5; i++)
				{
					topMidLine1[i].text = "<color=#ff0000>" + s + "</color> dmg";
					topMidLine1[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(-62, -30);
				}
			}
		}
		else if(hand.hand == Hand.Type.Right)
		{
			if(gunIsBetter != null)
			{
				if(gunIsBetter == true)
				{
					topMidUpArrow2.gameObject.SetActive(true);
					topMidDownArrow2.gameObject.SetActive(false);

					for(int i = 0; i < 5; i++)
					{
						topMidLine2[i].text = "dmg <color=#00ff12>" + s + "</color>";
					}
				}
				else if(gunIsBetter == false)
				{
					topMidUpArrow2.gameObject.SetActive(false);
					topMidDownArrow2.gameObject.SetActive(true);

					for(int i = 0; i < 5; i++)
					{
						topMidLine2[i].text = "dmg <color=#ff0000>" + s + "</color>";
					}
				}
			}
			else
			{
				topMidUpArrow2.gameObject.SetActive(false);
				topMidDownArrow2.gameObject.SetActive(false);
				for(int i = 0; i < 5; i++)
				{
					topMidLine2[i].text = "dmg <color=#ff0000>" + s + "</color>";
				}
			}
		}
		
	}

}
