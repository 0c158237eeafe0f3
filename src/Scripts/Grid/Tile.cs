/*
 * Runs one cell of a minesweeper-style board drawn as a UI Image, turning pointer input into
 * flagging, uncovering, attacks on NPCs and loot pickup. Pointer down and enter record the tile as
 * the grid's selected tile. A left release hands that selection to the grid's Uncover with a fresh
 * visited array, and exit clears it. UncoverTile picks the final sprite (NPC, mine or neighbour
 * count), then asks the grid whether the board is cleared and refreshes the minimap. Update
 * redraws covered tiles each frame from the held, forced and marked flags. Empty tiles may drop
 * loot, which builds a per-tile camera and floor only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class Tile : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler,IPointerEnterHandler
{
	public Camera _camera;
	public TileCamera _cameraScript;
	public HUD hud;
	public Loot _loot;
	public GameObject _floor;
	public Entity _entity;
	/// <summary>
	/// Flag state: toggled by right click on a covered tile, cleared by UncoverTile, and drawn as
	/// tile_question by Update.
	/// </summary>
	public bool _isMarked = false;
	public bool _isMouseOver = false;
	/// <summary>
	/// True while the left button is held over this covered tile, so Update previews it with
	/// tile_nums[0].
	/// </summary>
	public bool _isMouseHeldOver = false;
	public bool _isUncovered = false;
	/// <summary>
	/// Grid indices; they also serve as world x and negated world z for this tile's camera and
	/// floor.
	/// </summary>
	public int _x,_y;
	public Grid _grid;
	/// <summary>
	/// Used directly as an index into tile_nums, so tile_nums needs an entry for every count that
	/// can occur.
	/// </summary>
	public int _adjacentMines = 0;
	/// <summary>
	/// When set, uncovering shows an NPC or mine sprite instead of the neighbour count.
	/// </summary>
	public bool _isOccupied = false;

	public Sprite[] tile_nums;
	public Sprite tile_mine, tile_flag, tile_question, tile_default, tile_transparent;

	/// <summary>
	/// Set by a neighbour's ToggleUncoverFXAroundMe so that Update shows the pressed preview while
	/// both buttons are held.
	/// </summary>
	public bool _forceUncoveredGFX = false;

	public void UncoverTile(bool isMistake = false)
	{
		// The guard makes a second call a no-op, so the random loot drop and the NPC attack happen
		// at most once per tile.
		if (!_isUncovered)
		{
			_isMarked = false;
			_isUncovered = true;

			// Occupied tiles show the NPC's own sprite. Any non-NPC entity, or no entity at all,
			// shows the mine sprite.
			if (_isOccupied)
			{
				if (_entity != null)
				{
					if (_entity is NPC)
					{
						this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = _entity._sprite;
						if (isMistake)
						{ 
							if (this != _grid._selectedTile) // if this tile is under the mouse, don't attack
							((NPC)_entity).Attack(_grid.player);
						}
					}
					else
					{
						this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = this.tile_mine;
					}
				}
				else
				{
					this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = this.tile_mine;
				}
			}
			else
			{
				// The count selects the sprite, for example 3 adjacent mines shows tile_nums[3].
				this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = this.tile_nums[_adjacentMines];
				if (_adjacentMines == 0)
				{
					// Only zero-count tiles can drop loot, each with a 12% chance.
					if (UnityEngine.Random.value < 0.12f)
					{
						DropLoot();
					}
				}		
			}		

			// Once the grid reports cleared, later uncovers skip the check and only refresh the
			// minimap.
			if (!_grid.isCleared)
			{
				_grid.CheckIfCleared();
			}

			_grid._minimap.UpdateMinimap();
		}
	}

	public void DropLoot()
	{
		// A null camera is the marker for a tile that has never had loot, so the camera and floor
		// are built once while loot is spawned on every call.
		if (_camera == null)
		{
			CreateTileCamera();
			CreateTileFloor();
		}
		SpawnLoot();
	}

	public void SpawnLoot()
	{
		GameObject lootGO = new GameObject();
		_loot = lootGO.AddComponent<Loot>();
		_loot.Init(this);
	}

	/// <summary>
	/// Needs a scene object named GridCameras to parent the camera under.
	/// </summary>
	private void CreateTileCamera()
	{
		GameObject camGO = new GameObject();
		_camera = camGO.AddComponent<Camera>();
		_camera.name = "TileCam[" + _x + ", " + _y + "]";
		_camera.transform.SetParent(GameObject.Find("GridCameras").transform);
		_cameraScript = camGO.AddComponent<TileCamera>();
		// Must come after _camera is assigned, because TileCamera.Init configures _tile._camera.
		_cameraScript.Init(this);
	}

	private void CreateTileFloor()
	{
		_floor = Instantiate(Resources.Load("tile/Floor")as GameObject);
		// Grid row becomes negative z, so row 3 sits at z = -3 under the camera TileCamera places
		// at the same x and z.
		_floor.transform.position = new Vector3(_x, 0, _y * -1);
		_floor.transform.SetParent(GameObject.Find("GridCameras").transform);
	}

	void Update () 
	{	
		// Only covered tiles are redrawn here. Uncovered tiles keep the sprite UncoverTile gave
		// them.
		if (_isMouseHeldOver || _forceUncoveredGFX)
		{
			if (!_isUncovered)
			{
				this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = tile_nums[0];
			}			
		}
		else
		{
			if (!_isUncovered)
			{
				if (!_isMarked)
				{
					this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = tile_default;
				}
				else
				{
					this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = tile_question;
				}
			}			
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// Button state comes from Input rather than eventData, so this checks whatever buttons are
		// down at the moment of the event.
		if (Input.GetMouseButton(0))
		{
			// On an uncovered tile, a left click attacks a living hostile NPC with the left hand,
			// or otherwise picks up loot into the left hand.
			if (_isUncovered)
			{
				if (_entity is NPC)
				{
					if (!((NPC)_entity)._isFriendly && ((NPC)_entity)._hp > 0)
					{
						_grid.player.Attack((NPC)_entity, _grid.player.LHand);
					}				
				}
				else if (_loot != null)
				{
					_grid.player.LHand.PickupLoot(this);
					_grid._minimap.UpdateMinimap();
				}
			}		
			// Selection is recorded even for uncovered tiles. Uncovering itself waits for
			// OnPointerUp.
			_isMouseHeldOver = true;
			_grid._selectedTile = this;
		}
		else if (Input.GetMouseButton(1))
		{
			// A right click toggles the flag on covered tiles, and on uncovered ones it mirrors
			// the left-click actions with the right hand.
			if (!_isUncovered)
			{
				if (_isMarked)
				{
					this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = tile_default;
					_isMarked = false;
				}
				else
				{
					this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = tile_question;
					_isMarked = true;
				}
				hud.UpdateMinimap();
			}
			else if (_entity is NPC)
			{
				if (!((NPC)_entity)._isFriendly && ((NPC)_entity)._hp > 0)
				{
					_grid.player.Attack((NPC)_entity, _grid.player.RHand);
				}				
			}
			else if (_loot != null)
			{
				_grid.player.RHand.PickupLoot(this);
				_grid._minimap.UpdateMinimap();
			}
		}
	}

	/// <summary>
	/// Ends a press. The uncover acts on _grid._selectedTile, which OnPointerEnter can move to
	/// another tile while the button stays held.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData)
	{
		_isMouseHeldOver = false;
		//if both weapon buttons are pressed (fast forward uncover)
		if (_grid._bothMouseHeld)
		{
			_isMouseHeldOver = false;
			_grid._selectedTile = null;
			return;
		}

		// GetMouseButtonUp is true only in the frame of the release, so this reacts to a left
		// release only.
		if (Input.GetMouseButtonUp(0) && _grid._selectedTile != null)
		{
			if (!_grid._selectedTile._isUncovered)
			{
				// A hostile NPC hidden under the covered tile strikes the player before the tile
				// is revealed.
				if (_grid._selectedTile._entity is NPC && !((NPC)_grid._selectedTile._entity)._isFriendly)
				{
					((NPC)_grid._selectedTile._entity).Attack(_grid._selectedTile._entity.player);
				}
				// Each uncover gets a new width-by-height visited array, so flood-fill state never
				// carries over between clicks.
				_grid.Uncover(_grid._selectedTile._x, _grid._selectedTile._y, new bool[_grid._width, _grid._height]);
				hud.ShowTileEntity(_entity);
			}
		}
	}

	/// <summary>
	/// Clears hover, press and neighbour-preview state, and returns any loot to LOOT_LAYER, which
	/// TopCamera.LookAtTile moves to a top-camera layer.
	/// </summary>
	public void OnPointerExit(PointerEventData eventData)
	{		
		hud.ToggleTopMid_UI(false);
		_grid._hoverTile = null;
		_isMouseOver = false;
		_isMouseHeldOver = false;
		ToggleUncoverFXAroundMe(false);
		if (_loot != null) 
		{
			_loot.gameObject.layer = LootManager.LOOT_LAYER;
		}
		// Selection is only dropped if it still points at this tile, so a selection already moved
		// to another tile is kept.
		if (_grid._selectedTile == this)
		{
			_grid._selectedTile = null;
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		_grid._hoverTile = this;
		_isMouseOver = true;
		if (_grid._bothMouseHeld)
		{
			ToggleUncoverFXAroundMe(true);
		}
		// HUD priority on hover: an uncovered entity first, then uncovered loot, and otherwise the
		// top-mid view is hidden and both hands are shown.
		if (_entity != null && _isUncovered)
		{
			hud.ShowTileEntity(_entity);
		}
		else if (_loot != null && _isUncovered)
		{
			hud.ShowTileLoot(this);
			if (_loot._type == LootManager.lootTypes.Gun)
			{
				// Hovering a gun starts pulling its ammo after 0.2 s. See PickupAmmo.
				StartCoroutine(PickupAmmo(0.2f));
			}
		}
		else
		{
			hud._topCamerasManager._topMidCam.gameObject.SetActive(false);
			hud.ToggleTopMid_UI(false);
			hud.ToggleHandArrows(false);
			hud.UpdateHandHUD(_grid.player.LHand);
			hud.UpdateHandHUD(_grid.player.RHand);
		}

		// Dragging with the left button held moves both the press preview and the selection onto
		// this tile.
		if (Input.GetMouseButton(0))
		{
			_isMouseHeldOver = true;
			_grid._selectedTile = this;	
		}
	}

	/// <summary>
	/// Flood-fill step. It stops if this cell is already visited or the tile at (x, y) is flagged.
	/// Otherwise it marks the cell visited before asking the grid to uncover all eight neighbours
	/// in auto-open mode, so a later visit to the cell returns at once.
	/// </summary>
	public void OpenSurroundingTiles(int x, int y, bool[,] visited)
	{
		bool isAutoOpen = true;
		if (_x >= 0 && _y >= 0 && _x < _grid._width && _y < _grid._height)
		{
			if (visited[_x,_y] || _grid._tiles[x,y]._isMarked)
			{
				return;
			}
			else
			{
				visited[_x,_y] = true;
				_grid.Uncover(_x-1,_y, visited, isAutoOpen);
				_grid.Uncover(_x+1,_y, visited, isAutoOpen);
				_grid.Uncover(_x,_y-1, visited, isAutoOpen);
				_grid.Uncover(_x,_y+1, visited, isAutoOpen);
				_grid.Uncover(_x+1,_y+1, visited, isAutoOpen);
				_grid.Uncover(_x-1,_y+1, visited, isAutoOpen);
				_grid.Uncover(_x+1,_y-1, visited, isAutoOpen);
				_grid.Uncover(_x-1,_y-1, visited, isAutoOpen);
			}
		}
	}

	/// <summary>
	/// Moves ammo from the hovered loot into the player's pool one round at a time while the
	/// pointer stays over it. Each repeat waits 0.75 times as long: 0.2 s, 0.15 s, 0.1125 s and so
	/// on. It stops when the pointer leaves, the loot is gone or its ammo reaches 0, and then
	/// refreshes the minimap.
	/// </summary>
	private IEnumerator PickupAmmo(float delay)
	{
		yield return new WaitForSeconds(delay);
		if (_isMouseOver && _loot != null && (_loot._type == LootManager.lootTypes.Gun || _loot._type == LootManager.lootTypes.Ammo) )
		{
			if (_loot._ammo > 0)
			{
				// The loot's ammo type, cast to int, picks the player's ammo slot.
				_grid.player._ammo[(int)_loot._ammoType]++;
				_loot._ammo--;

				// Any gun held in either hand reloads after each round so that the hand HUD shows
				// the new count.
				if (_grid.player.LHand._loot != null)
					if (_grid.player.LHand._loot._type == LootManager.lootTypes.Gun)
					{
						_grid.player.LHand._loot.Reload(_grid.player);
						hud.UpdateHandAmmo(_grid.player.LHand);
					}

				if (_grid.player.RHand._loot != null)
					if (_grid.player.RHand._loot._type == LootManager.lootTypes.Gun)
					{ 
						_grid.player.RHand._loot.Reload(_grid.player);
						hud.UpdateHandAmmo(_grid.player.RHand);
					}

				hud.ShowTileLoot(this);
				delay *= 0.75f;
				StartCoroutine(PickupAmmo(delay));
			}
			else
			{
				_grid._minimap.UpdateMinimap();
			}
		} 
		else
		{
			_grid._minimap.UpdateMinimap();
		}
	}

	/// <summary>
	/// Turns the pressed preview on or off for each in-bounds neighbour that is neither flagged nor
	/// uncovered. Update on those tiles then draws tile_nums[0].
	/// </summary>
	public void ToggleUncoverFXAroundMe(bool trueOrFalse = true)
	{
		//make tiles around player show the uncovered tile_default

		//left
		if (_x-1 >= 0 && _y >= 0 && _x-1 < _grid._width && _y < _grid._height)
		{
			if (!_grid._tiles[_x-1,_y]._isMarked && !_grid._tiles[_x-1,_y]._isUncovered)
			{
				_grid._tiles[_x-1,_y]._forceUncoveredGFX = trueOrFalse;
			}
		}

		//right
		if (_x+1 >= 0 && _y >= 0 && _x+1 < _grid._width && _y < _grid._height)
		{
			if (!_grid._tiles[_x+1,_y]._isMarked && !_grid._tiles[_x+1,_y]._isUncovered)
			{
				_grid._tiles[_x+1,_y]._forceUncoveredGFX = trueOrFalse;
			}
		}

		//up
		if (_x >= 0 && _y-1 >= 0 && _x < _grid._width && _y-1 < _grid._height)
		{
			if (!_grid._tiles[_x,_y-1]._isMarked && !_grid._tiles[_x,_y-1]._isUncovered)
			{
				_grid._tiles[_x,_y-1]._forceUncoveredGFX = trueOrFalse;
			}
		}

		//down
		if (_x >= 0 && _y+1 >= 0 && _x < _grid._width && _y+1 < _grid._height)
		{
			if (!_grid._tiles[_x,_y+1]._isMarked && !_grid._tiles[_x,_y+1]._isUncovered)
			{
				_grid._tiles[_x,_y+1]._forceUncoveredGFX = trueOrFalse;
			}
		}

		//down-right
		if (_x+1 >= 0 && _y+1 >= 0 && _x+1 < _grid._width && _y+1 < _grid._height)
		{
			if (!_grid._tiles[_x+1,_y+1]._isMarked && !_grid._tiles[_x+1,_y+1]._isUncovered)
			{
				_grid._tiles[_x+1,_y+1]._forceUncoveredGFX = trueOrFalse;
			}
		}

		//down-left
		if (_x-1 >= 0 && _y+1 >= 0 && _x-1 < _grid._width && _y+1 < _grid._height)
		{
			if (!_grid._tiles[_x-1,_y+1]._isMarked && !_grid._tiles[_x-1,_y+1]._isUncovered)
			{
				_grid._tiles[_x-1,_y+1]._forceUncoveredGFX = trueOrFalse;
			}
		}

		//up-right
		if (_x+1 >= 0 && _y-1 >= 0 && _x+1 < _grid._width && _y-1 < _grid._height)
		{
			if (!_grid._tiles[_x+1,_y-1]._isMarked && !_grid._tiles[_x+1,_y-1]._isUncovered)
			{
				_grid._tiles[_x+1,_y-1]._forceUncoveredGFX = trueOrFalse;
			}
		}

		//up-left
		if (_x-1 >= 0 && _y-1 >= 0 && _x-1 < _grid._width && _y-1 < _grid._height)
		{
			if (!_grid._tiles[_x-1,_y-1]._isMarked && !_grid._tiles[_x-1,_y-1]._isUncovered)
			{
				_grid._tiles[_x-1,_y-1]._forceUncoveredGFX = trueOrFalse;
			}
		}
	}

	/// <summary>
	/// Chord test over the eight in-bounds neighbours. Uncovered neighbours holding any entity
	/// count as enemies, and flagged ones count as flags; the else-if keeps a tile from counting
	/// twice. It returns true only if some neighbour is still covered and flags plus enemies equals
	/// _adjacentMines. Example: count 2, one flag, one uncovered zombie and three covered
	/// neighbours gives 1 + 1 = 2, so true.
	/// </summary>
	public bool CanBeOpenedAround()
	{
		int coveredTiles = 0;	// number of tiles still covered around the player
		int enemies = 0;	// number of enemies
		int flags = 0;	// number of flags
		//left
		if (_x-1 >= 0 && _y >= 0 && _x-1 < _grid._width && _y < _grid._height)
		{
			if (_grid._tiles[_x-1,_y]._entity != null && _grid._tiles[_x-1,_y]._isUncovered)
			{
				enemies++;
			}
			else if (_grid._tiles[_x-1,_y]._isMarked)
			{
				flags++;
			}

			if (!_grid._tiles[_x-1,_y]._isUncovered)
			{
				coveredTiles++;
			}
		}

		//right
		if (_x+1 >= 0 && _y >= 0 && _x+1 < _grid._width && _y < _grid._height)
		{
			if (_grid._tiles[_x+1,_y]._entity != null && _grid._tiles[_x+1,_y]._isUncovered)
			{
				enemies++;
			}
			else if (_grid._tiles[_x+1,_y]._isMarked)
			{
				flags++;
			}

			if (!_grid._tiles[_x+1,_y]._isUncovered)
			{
				coveredTiles++;
			}
		}

		//up
		if (_x >= 0 && _y-1 >= 0 && _x < _grid._width && _y-1 < _grid._height)
		{
			if (_grid._tiles[_x,_y-1]._entity != null && _grid._tiles[_x,_y-1]._isUncovered)
			{
				enemies++;
			}
			else if (_grid._tiles[_x,_y-1]._isMarked)
			{
				flags++;
			}

			if (!_grid._tiles[_x,_y-1]._isUncovered)
			{
				coveredTiles++;
			}
		}

		//down
		if (_x >= 0 && _y+1 >= 0 && _x < _grid._width && _y+1 < _grid._height)
		{
			if (_grid._tiles[_x,_y+1]._entity != null && _grid._tiles[_x,_y+1]._isUncovered)
			{
				enemies++;
			}
			else if (_grid._tiles[_x,_y+1]._isMarked)
			{
				flags++;
			}
			
			if (!_grid._tiles[_x,_y+1]._isUncovered)
			{
				coveredTiles++;
			}
		}

		//down-right
		if (_x+1 >= 0 && _y+1 >= 0 && _x+1 < _grid._width && _y+1 < _grid._height)
		{
			if (_grid._tiles[_x+1,_y+1]._entity != null && _grid._tiles[_x+1,_y+1]._isUncovered)
			{
				enemies++;
			}
			else if (_grid._tiles[_x+1,_y+1]._isMarked)
			{
				flags++;
			}
			if (!_grid._tiles[_x+1,_y+1]._isUncovered)
			{
				coveredTiles++;
			}
		}

		//down-left
		if (_x-1 >= 0 && _y+1 >= 0 && _x-1 < _grid._width && _y+1 < _grid._height)
		{
			if (_grid._tiles[_x-1,_y+1]._entity != null && _grid._tiles[_x-1,_y+1]._isUncovered)
			{
				enemies++;
			}
			else if (_grid._tiles[_x-1,_y+1]._isMarked)
			{
				flags++;
			}

			if (!_grid._tiles[_x-1,_y+1]._isUncovered)
			{
				coveredTiles++;
			}
		}

		//up-right
		if (_x+1 >= 0 && _y-1 >= 0 && _x+1 < _grid._width && _y-1 < _grid._height)
		{
			if (_grid._tiles[_x+1,_y-1]._entity != null && _grid._tiles[_x+1,_y-1]._isUncovered)
			{
				enemies++;
			}
			else if (_grid._tiles[_x+1,_y-1]._isMarked)
			{
				flags++;
			}

			if (!_grid._tiles[_x+1,_y-1]._isUncovered)
			{
				coveredTiles++;
			}
		}

		//up-left
		if (_x-1 >= 0 && _y-1 >= 0 && _x-1 < _grid._width && _y-1 < _grid._height)
		{
			if (_grid._tiles[_x-1,_y-1]._entity != null && _grid._tiles[_x-1,_y-1]._isUncovered)
			{
				enemies++;
			}
			else if (_grid._tiles[_x-1,_y-1]._isMarked)
			{
				flags++;
			}

			if (!_grid._tiles[_x-1,_y-1]._isUncovered)
			{
				coveredTiles++;
			}
		}
		
		// With no covered neighbours left there is nothing to open, so the result is false even
		// when the counts match.
		if (coveredTiles > 0 && _adjacentMines == flags+enemies)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
