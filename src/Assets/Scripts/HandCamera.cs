/*
 * Sets up a hand's camera as a small viewport in the bottom corner on that hand's side, after
 * emptying the hand and refreshing its HUD slot.
 */
using UnityEngine;

public class HandCamera : MonoBehaviour
{
	public Hand _hand;
	public Camera _camera;
	public float _cameraWidth;
	public float _cameraHeight;

	public void Init(Hand hand)
	{
		_hand = hand;
		_camera = GetComponent<Camera>();

		_hand._loot = null;
		_hand.hud.UpdateHandHUD(_hand);

		_cameraWidth = 184;
		_cameraHeight = 5 * 12;
		if(_hand.hand == Hand.Type.Left)
		{
			// A 184 by 60 pixel area, given as fractions of the HUD window size.
			_camera.rect = new Rect(0, 0, _cameraWidth/_hand.hud._windowWidth, _cameraHeight/_hand.hud._windowHeight);
		}
		else if(_hand.hand == Hand.Type.Right)
		{
			_camera.rect = new Rect((Screen.width - _cameraWidth)/Screen.width, 0, _cameraWidth/_hand.hud._windowWidth, _cameraHeight/_hand.hud._windowHeight);
		}
		_camera.fieldOfView = 28;
		_camera.depth = 1;
		_camera.clearFlags = CameraClearFlags.SolidColor;
	}
}
