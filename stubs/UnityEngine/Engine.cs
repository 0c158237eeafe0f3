// Stand-in for the Unity engine, which can't be had here: the scene's objects and components,
// and the frame loop that the host drives. Only what the game's scripts and the host example call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Unlike Unity, which clones the whole hierarchy with its children and copies serialized
		/// fields deeply, this copies only the source's own components, each as a shallow member
		/// copy, and takes only a GameObject.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.layer = source.layer;
			clone.SetActive(source.activeSelf);
			clone.transform.position = source.transform.position;
			clone.transform.rotation = source.transform.rotation;
			foreach (Component component in source._components)
			{
				if (component != source.transform)
				{
					Component copy = (Component)component.MemberwiseClone();
					copy.gameObject = clone;
					clone._components.Add(copy);
				}
			}
			return clone as T;
		}

		/// <summary>
		/// Unity destroys at the end of the frame and also accepts a single component; this removes
		/// the object, its children and their coroutines at once and takes only a GameObject.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform._children.ToArray())
			{
				Destroy(child.gameObject);
			}
			Engine.objects.Remove(go);
			Engine.routines.RemoveAll(r => r.owner.gameObject == go);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> _components = new List<Component>();
		public int layer;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(go => go.name == name && go.activeSelf);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			_components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in _components)
			{
				if (component is T)
				{
					return component as T;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		internal List<Transform> _children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 position;
		public Quaternion rotation;

		/// <summary>
		/// Unity accepts null to detach the object; this stub needs a parent.
		/// </summary>
		public void SetParent(Transform parent)
		{
			if (this.parent != null)
			{
				this.parent._children.Remove(this);
			}
			this.parent = parent;
			parent._children.Add(this);
		}

		// only a renderer would turn to the target
		public void LookAt(Transform target)
		{
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, routine = routine });
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The frame loop, as Unity runs it: Start once before the first Update, Update each frame,
	// then the coroutines whose wait is over; a scene load at the end of the frame.
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resumeAt;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		static HashSet<MonoBehaviour> _started = new HashSet<MonoBehaviour>();
		static Dictionary<(System.Type, string), MethodInfo> _messages = new Dictionary<(System.Type, string), MethodInfo>();
		static float _time;

		public static void RunFrame(float deltaTime)
		{
			_time += deltaTime;
			List<MonoBehaviour> behaviours = Behaviours();
			List<MonoBehaviour> toStart;
			while ((toStart = behaviours.FindAll(b => !_started.Contains(b))).Count > 0)
			{
				foreach (MonoBehaviour behaviour in toStart)
				{
					_started.Add(behaviour);
					Send(behaviour, "Start");
				}
				behaviours = Behaviours();
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Send(behaviour, "Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routines.Contains(routine) && _time >= routine.resumeAt)
				{
					routines.Remove(routine);
					Resume(routine);
				}
			}
			Input.EndFrame();
			SceneManagement.SceneManager.EndFrame();
		}

		internal static void Clear()
		{
			objects.Clear();
			routines.Clear();
			_started.Clear();
		}

		internal static void Resume(Routine routine)
		{
			if (routine.routine.MoveNext())
			{
				// Unity also resumes on null and other yields; here each yield must be a
				// WaitForSeconds.
				routine.resumeAt = _time + ((WaitForSeconds)routine.routine.Current).seconds;
				routines.Add(routine);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeSelf)
				{
					foreach (Component component in go._components)
					{
						if (component is MonoBehaviour)
						{
							behaviours.Add((MonoBehaviour)component);
						}
					}
				}
			}
			return behaviours;
		}

		static void Send(MonoBehaviour behaviour, string message)
		{
			(System.Type, string) key = (behaviour.GetType(), message);
			MethodInfo method;
			if (!_messages.TryGetValue(key, out method))
			{
				method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				_messages[key] = method;
			}
			if (method != null && behaviour.gameObject.activeSelf)
			{
				method.Invoke(behaviour, null);
			}
		}
	}

	public static class Input
	{
		static bool[] _held = new bool[3];
		static bool[] _released = new bool[3];

		public static bool GetMouseButton(int button)
		{
			return _held[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return _released[button];
		}

		// stand-in: the host sets the buttons as the player presses and releases them
		public static void SetMouseButton(int button, bool down)
		{
			_released[button] = _held[button] && !down;
			_held[button] = down;
		}

		internal static void EndFrame()
		{
			_released = new bool[3];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 480 here; Unity reports the real window size.
		/// </summary>
		public static int width = 640;
		public static int height = 480;
	}

	public static class Random
	{
		static System.Random _random = new System.Random();

		public static float value { get { return (float)_random.NextDouble(); } }

		public static int Range(int min, int max)
		{
			return _random.Next(min, max);
		}

		public static void InitState(int seed)
		{
			_random = new System.Random(seed);
		}
	}

	public static class Resources
	{
		// the art is not here: a blank placeholder asset, not in the scene until it is instantiated
		public static Object Load(string path)
		{
			GameObject asset = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			Engine.objects.Remove(asset);
			return asset;
		}
	}
}
