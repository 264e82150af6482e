// Stand-in of the Unity engine: objects, components and scripts, with only the members that the
// game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		public override string ToString() => name + " (" + GetType().FullName + ")";
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene, and those kept across loads.
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public static GameObject Find(string name) => all.Find(go => go.activeSelf && go.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public AudioSource audio => gameObject.GetComponent<AudioSource>();
	}

	public class AudioSource : Component
	{
		public float volume = 1;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message) => Console.WriteLine(message);

		public void StartCoroutine(string methodName) => EngineLoop.Run((System.Collections.IEnumerator)Call(methodName));

		// Calls the script's own method of that name, as the engine does for its messages; the
		// argument goes to a method that takes one.
		internal object Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	// Stand-in only: plays the engine's main loop for the host (the example) and the tests.
	public static class EngineLoop
	{
		public const int FramesPerSecond = 50;
		internal static int now; // the simulated clock, in milliseconds
		static readonly List<System.Collections.IEnumerator> waiting = new List<System.Collections.IEnumerator>();

		// One frame: Start once, Update, OnGUI on the active objects' scripts, then the
		// coroutines whose wait is over, then the clock.
		public static void Frame()
		{
			List<MonoBehaviour> scripts = GameObject.all.Where(go => go.activeSelf)
				.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			scripts.ForEach(s => s.Call("Update"));
			scripts.ForEach(s => s.Call("OnGUI"));
			GUI.click = null;
			foreach (System.Collections.IEnumerator routine in waiting.ToList())
			{
				bool ready = routine.Current switch
				{
					WaitForSeconds wait => now >= wait.until,
					WWW www => www.isDone,
					_ => true,
				};
				if (ready)
				{
					waiting.Remove(routine);
					Run(routine);
				}
			}
			now += 1000 / FramesPerSecond;
		}

		// A click or touch at a screen point (GUI coordinates: from the top left), seen by the
		// next frame's OnGUI.
		public static void Click(float x, float y) => GUI.click = (x, y);

		// The tests' clean start: no objects, no saved keys, no coroutines, the default screen.
		public static void Reset()
		{
			GameObject.all.Clear();
			waiting.Clear();
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = null;
			Screen.SetResolution(800, 480, true);
		}

		internal static void Run(System.Collections.IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add(routine);
		}
	}
}
