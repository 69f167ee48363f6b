// Stand-in of the Unity engine: the player loop that runs the scripts frame by frame, scenes and resources as the host
// registers them, and the engine's static services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pending;
		static readonly List<(double at, MonoBehaviour owner, Action call)> timers = new List<(double, MonoBehaviour, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double clock;

		/// <summary>An object outside the scene, as a prefab or a resource: no Awake, Start or Update, and Find does not see it.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static GameObject[] Live() { return objects.Where(o => o.alive && o.active).ToArray(); }

		/// <summary>Destroys every object not kept across loads, then builds the scene the host registered under the name.</summary>
		public static void Load(string scene)
		{
			foreach (GameObject o in objects)
				if (!o.kept) Object.Destroy(o);
			objects.RemoveAll(o => !o.alive);
			Application.loadedLevelName = scene;
			scenes[scene]();
		}

		/// <summary>One frame of 1/60 s: input, Start, Update, due coroutines and Invoke calls, physics, OnGUI, then
		/// destroyed objects go and a requested scene loads.</summary>
		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			clock += Time.deltaTime;
			Input.Frame();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started) Send(b, "Update");
			foreach (var timer in timers.ToArray())
				if (!timer.owner.alive) timers.Remove(timer);
				else if (timer.at <= clock + 1e-6)
				{
					timers.Remove(timer);
					timer.call();
				}
			Physics.Step();
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started) Send(b, "OnGUI");
			objects.RemoveAll(o => !o.alive);
			Input.Clear();
			if (pending != null)
			{
				string scene = pending;
				pending = null;
				Load(scene);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b && b.alive && o.active) yield return b;
		}

		internal static void Later(MonoBehaviour owner, float seconds, Action call) { timers.Add((clock + seconds, owner, call)); }

		/// <summary>Calls a message by name, public or not, when the component has it.</summary>
		internal static void Send(Component c, string method, object value = null)
		{
			(Type, string) key = (c.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && c.alive)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name) { Player.pending = name; }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Player.resources.TryGetValue(path, out Object asset);
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder, so settings and the high score survive a restart.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				return values ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			}
		}

		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int value) ? value : defaultValue; }

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
	}
}
