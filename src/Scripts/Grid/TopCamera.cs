/*
 * Sets up one of three cameras (left, mid or right) along the top edge of the window and aims it
 * at a tile's loot. Init must run before LookAtTile, because it fetches the Camera component that
 * LookAtTile moves. LookAtTile also moves the loot onto a layer tied to the camera type.
 */
using UnityEngine;

public class TopCamera : MonoBehaviour
{
	public TopCamType _camType;
	public HUD hud;
	public Camera _camera;
	public float _cameraWidth;
	public float _cameraHeight;
	public Tile _tile;

	public enum TopCamType {Left, Mid, Right};

	public void Init()
	{
		_camera = GetComponent<Camera>();
		// The view is 184 by 60 pixels, converted below into fractions of the HUD window size.
		_cameraWidth = 23f * 8f;
		_cameraHeight = 7.5f * 8f;
		if (_camType == TopCamType.Left)
		{
			// Top-left corner: y = 1 - height fraction puts the view against the top edge. For a
			// 1280-pixel-wide window, the width is 184/1280 = 0.14375.
			_camera.rect = new Rect(0f, (1f - (_cameraHeight/hud._windowHeight)), _cameraWidth/hud._windowWidth, _cameraHeight/hud._windowHeight);
		}
		if (_camType == TopCamType.Mid)
		{
			// Centred horizontally by subtracting half the width fraction from 0.5.
			_camera.rect = new Rect(0.5f - (_cameraWidth/hud._windowWidth)/2, (1f - (_cameraHeight/hud._windowHeight)), _cameraWidth/hud._windowWidth, _cameraHeight/hud._windowHeight);
		}
		if (_camType == TopCamType.Right)
		{
			_camera.rect = new Rect((1f - (_cameraWidth/hud._windowWidth)), (1f - (_cameraHeight/hud._windowHeight)), _cameraWidth/hud._windowWidth, _cameraHeight/hud._windowHeight);
		}


		_camera.fieldOfView = 28;
		_camera.depth = 1;
		_camera.clearFlags = CameraClearFlags.SolidColor;
	}

	public void LookAtTile(Tile tile)
	{
		// Reads tile._loot directly, so the tile must already hold loot.
		if (_camType == TopCamType.Left)
		{
			tile._loot.gameObject.layer = LootManager.TOPLEFT_LOOT_LAYER;
		}
		else if (_camType == TopCamType.Mid)
		{
			tile._loot.gameObject.layer = LootManager.TOPMID_LOOT_LAYER;
		}
		else if (_camType == TopCamType.Right)
		{
			tile._loot.gameObject.layer = LootManager.TOPRIGHT_LOOT_LAYER;
		}

		if (tile._loot._type == LootManager.lootTypes.Gun)
		{
			// For guns the camera takes the tile camera's x and z, moved back by 0.25, at height
			// 0.65 and tilted 60°.
			_camera.transform.rotation = Quaternion.Euler(60, 0, 0);
			_camera.transform.position = new Vector3(tile._camera.transform.position.x, (0.65f), tile._camera.transform.position.z-0.25f); 
		}
		else if (tile._loot._type == LootManager.lootTypes.Water)
		{
			_camera.transform.rotation = Quaternion.Euler(60, 0, 0);
			// For water the camera starts at the loot and moves 0.65 back and 0.65 up. LookAt then
			// replaces the 60° tilt. Other loot types leave the transform unchanged.
			_camera.transform.position = new Vector3(tile._loot.transform.position.x, tile._loot.transform.position.y, tile._loot.transform.position.z);
			_camera.transform.position += Vector3.back * 0.65f;
			_camera.transform.position += Vector3.up * 0.65f;
			_camera.transform.LookAt(tile._loot.transform);
		}
	}
}
