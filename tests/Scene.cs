// Builds the objects that each job's script is given, and starts every test from clean state.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	static readonly string data = Path.Combine(Path.GetTempPath(), "game-tests");

	// A clean install in the boot scene, or in the scene named.
	public static void Start(string scene = null)
	{
		if (Directory.Exists(data)) Directory.Delete(data, true);
		Engine.Reset(data);
		Player.check();
		if (scene != null) Load(scene);
	}

	public static void Load(string scene)
	{
		SceneManager.LoadSceneAsync(scene);
		while (Application.loadedLevelName != scene) Engine.Frame();
	}

	// Runs frames until the condition holds; false when it never did.
	public static bool Until(Func<bool> done, int frames = 3000)
	{
		for (int i = 0; i < frames && !done(); i++) Engine.Frame();
		return done();
	}

	public static GameObject Obj(string name = "o", bool active = true, Transform parent = null)
	{
		var go = new GameObject(name, typeof(RectTransform));
		go.SetActive(active);
		if (parent) go.transform.SetParent(parent, false);
		return go;
	}

	// The component on an object of its own, its fields set before it wakes.
	public static T Add<T>(Action<T> set = null, GameObject go = null) where T : Component
	{
		go = go ?? Obj(typeof(T).Name);
		bool active = go.activeSelf;
		go.SetActive(false);
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		go.SetActive(active);
		return c;
	}

	public static GameObject[] Objs(int count, bool active = false)
	{
		return Enumerable.Range(0, count).Select(i => Obj("o" + i, active)).ToArray();
	}

	// An object whose children (and theirs, to the depth given) each hold a Text and an Image.
	public static Transform Tree(int children, int depth = 1, bool active = true)
	{
		GameObject root = Obj("root", active);
		Add<Text>(null, root);
		Add<Image>(null, root);
		for (int i = 0; i < children; i++)
			(depth > 1 ? Tree(children, depth - 1) : Tree(0)).SetParent(root.transform, false);
		return root.transform;
	}

	// The bike's run state on the object tagged "GUI", with the parts that it is given.
	public static ControllerStates Gui()
	{
		return Add<ControllerStates>(c =>
		{
			c.gameObject.tag = "GUI";
			c.R = Add<Button>();
			c.L = Add<Button>();
			c.rbody = Add<Rigidbody>();
			c.camView = Add<Camera>().transform;
			c.WheelF = Add<WheelCollider>();
			c.WheelR = Add<WheelCollider>();
			c.tr.fork = Obj("fork");
			c.tr.def.anim = Add<Animator>();
		});
	}

	public static string Text(Transform t) { return t.GetComponent<Text>().text; }

	public static AudioClip Clip(float seconds = 1) { return AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false); }
}
