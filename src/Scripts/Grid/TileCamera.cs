/*
 * Turns a tile's camera into a straight-down view of that tile's floor, drawn into a
 * 16-by-16-pixel screen rectangle placed by the tile's grid position.
 */
using UnityEngine;

public class TileCamera : MonoBehaviour
{
	public Tile _tile;
	public float _cameraWidth = 16f;
	public float _cameraHeight = 16f;

	public void Init(Tile tile)
	{
		_tile = tile;
		_cameraWidth = 16f;
		_cameraHeight = 16f;
		// In pixels, x = Screen.width - 16·gridWidth + 16·_x - margin, which right-aligns the
		// columns, and y = Screen.height - 76 - 16·_y, so higher rows sit lower. Both are divided
		// by screen size to give viewport fractions.
		_tile._camera.rect = new Rect((Screen.width - _cameraWidth * _tile._grid._width + _tile._x * _cameraWidth - _tile.hud._marginSides) / Screen.width, (Screen.height - 76f - _tile._y * _cameraHeight) / Screen.height, _cameraWidth / Screen.width, _cameraHeight / Screen.height);
		_tile._camera.fieldOfView = 28;
		_tile._camera.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
		_tile._camera.transform.position = new Vector3(_tile._x, 2f, _tile._y * -1);
		_tile._camera.depth = 1;
		_tile._camera.clearFlags = CameraClearFlags.SolidColor;
		_tile._camera.backgroundColor = new Color32 (255, 0, 255, 255);

		_tile._camera.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
		_tile._camera.transform.position = new Vector3(_tile._x, 2f, _tile._y * -1);

		// Once the tile has its own camera, its image becomes the transparent sprite.
		_tile.GetComponent<UnityEngine.UI.Image>().sprite = _tile.tile_transparent;
	}
}
