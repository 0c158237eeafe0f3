/*
 * Keeps references to three TopCamera objects, but InitCams initializes only the middle one.
 */
using UnityEngine;

public class TopCamerasManager : MonoBehaviour {
	
	public TopCamera _topLeftCam, _topMidCam, _topRightCam;

	public void InitCams()
	{		
		_topMidCam.Init();
	}
}
