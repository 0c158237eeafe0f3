// Stand-in for the Unity engine, which can't be had here: its UI components, the pointer events that
// its EventSystem delivers, and the scene loading. Only what the game's scripts and the host example call.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class RawImage : Component
	{
		public Texture2D texture;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// stand-in for the build settings' scene list: what builds each scene, by its build index
		public static System.Action[] scenes;
		static int _toLoad = -1;

		// as in Unity, the scene is loaded anew at the end of the frame
		public static void LoadScene(int sceneBuildIndex)
		{
			_toLoad = sceneBuildIndex;
		}

		internal static void EndFrame()
		{
			if (_toLoad >= 0)
			{
				int index = _toLoad;
				_toLoad = -1;
				Engine.Clear();
				scenes[index]();
			}
		}
	}
}
