// Stand-in for the Unity engine's player loop: it calls the scripts' messages, runs frames and
// physics steps, moves scene loads on and switches scenes. The host (the example, a test) drives it:
// Reset starts from clean state, Frame runs frames, Hold holds a key down.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		// The scene list in build order, shipped with the game.
		internal static readonly string[] scenes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", "scenes.txt"))
			.Where(l => l.Trim() != string.Empty).Select(l => l.Trim()).ToArray();
		internal static int scene;
		static float fixedClock;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Starts from clean state in the boot scene, with the saved preferences of dataPath.
		public static void Reset(string dataPath)
		{
			objects.Clear();
			destroyQueue.Clear();
			loads.Clear();
			keys.Clear();
			scene = 0;
			fixedClock = 0;
			Time.time = 0;
			Application.persistentDataPath = dataPath;
			Directory.CreateDirectory(dataPath);
			PlayerPrefs.Load();
		}

		public static void Hold(KeyCode key, bool down)
		{
			if (down) keys.Add(key); else keys.Remove(key);
		}

		public static void Frame(int count = 1)
		{
			for (int i = 0; i < count; i++)
			{
				Time.time += Time.deltaTime;
				foreach (MonoBehaviour mb in Live())
					if (!mb.started && mb.live)
					{
						mb.started = true;
						Call(mb, "Start");
					}
				for (fixedClock += Time.deltaTime; fixedClock >= Time.fixedDeltaTime; fixedClock -= Time.fixedDeltaTime)
					Send("FixedUpdate");
				Send("Update");
				foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
				destroyQueue.Clear();
				MoveLoads();
				PlayerPrefs.Save();
			}
		}

		internal static AsyncOperation Load(string name)
		{
			int index = Array.IndexOf(scenes, name);
			if (index < 0)
			{
				Debug.Log("Scene '" + name + "' is not in the build's scene list");
				return null;
			}
			var op = new AsyncOperation { sceneIndex = index };
			loads.Add(op);
			return op;
		}

		// A load reaches 0.9 over frames and then waits until its activation is allowed.
		static void MoveLoads()
		{
			if (loads.Count == 0) return;
			AsyncOperation op = loads[0];
			if (op.progress < 0.9f)
				op.progress = Math.Min(0.9f, op.progress + 0.1f);
			else if (op.allowSceneActivation)
			{
				loads.RemoveAt(0);
				foreach (GameObject go in objects.Where(o => !o.transform.parent && !o.keep).ToList()) DestroyNow(go);
				scene = op.sceneIndex;
				op.progress = 1;
				op.isDone = true;
			}
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject go)
			{
				List<GameObject> tree = Tree(go).ToList();
				foreach (GameObject g in tree) g.activeSelfField = false;
				foreach (GameObject g in tree) Refresh(g);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					g.components.ForEach(c => c.destroyed = true);
					objects.Remove(g);
				}
				if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
			}
			else
			{
				var c = (Component)o;
				if (c is Behaviour b) b.enabled = false;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		static List<MonoBehaviour> Live()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(mb => mb.live).ToList();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.live && mb.started) Call(mb, message);
		}

		// Awake when the object is first active; OnEnable and OnDisable as it goes live or not.
		internal static void Refresh(GameObject go)
		{
			foreach (GameObject g in Tree(go))
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
					Refresh(mb);
		}

		internal static void Refresh(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			bool active = mb.gameObject.activeInHierarchy;
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			bool live = active && mb.enabled;
			if (live == mb.live) return;
			mb.live = live;
			Call(mb, live ? "OnEnable" : "OnDisable");
		}

		// Messages are called whether public or private; as in the engine, an exception that one
		// throws is logged (type, message and where it was thrown) and the frame goes on.
		internal static void Call(MonoBehaviour mb, string message)
		{
			Type type = mb.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, message)] = method;
			}
			try
			{
				method?.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}
}
