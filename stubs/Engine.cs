// Stand-in for the Unity engine: the frame loop that the host drives, time, input, random numbers,
// PlayerPrefs, Resources and the application's platform and data folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: Frame, Run and Reset are the only calls that Unity does not have.
	/// </summary>
	public static class Engine
	{
		internal class _Coroutine
		{
			internal MonoBehaviour _owner;
			internal string _name;
			internal IEnumerator _routine;
			internal double _resumeAt;
			internal bool _stopped;

			internal void _step()
			{
				try
				{
					_stopped |= !_routine.MoveNext();
				}
				catch (Exception e)
				{
					MonoBehaviour.print(e);
					_stopped = true;
				}
				_resumeAt = _time + (_routine.Current is WaitForSeconds w ? w._seconds : 0.001);
			}
		}

		internal static readonly List<GameObject> _objects = new List<GameObject>();
		internal static readonly List<_Coroutine> _coroutines = new List<_Coroutine>();
		internal static readonly List<(MonoBehaviour, string, double)> _invokes = new List<(MonoBehaviour, string, double)>();
		internal static double _time;

		/// <summary>
		/// One frame: the pending scene load, Starts, physics, Updates, due Invokes and coroutines,
		/// LateUpdates; then the frame's key presses are cleared.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			_time += deltaTime;
			Time.deltaTime = deltaTime;
			SceneManager._loadPending();
			foreach (MonoBehaviour m in _behaviours())
			{
				if (m._on && !m._started)
				{
					m._started = true;
					m._message("Start");
				}
			}
			foreach (Rigidbody2D body in _objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
			{
				body.transform.position += (Vector3)(body.velocity * deltaTime);
			}
			foreach (MonoBehaviour m in _behaviours())
			{
				if (m._on && m._started && !m._destroyed)
				{
					m._message("Update");
				}
			}
			foreach (var invoke in _invokes.Where(i => i.Item3 <= _time + 1e-6).ToArray())
			{
				_invokes.Remove(invoke);
				if (!invoke.Item1._destroyed)
				{
					invoke.Item1._message(invoke.Item2);
				}
			}
			foreach (_Coroutine co in _coroutines.ToArray())
			{
				if (!co._stopped && !co._owner._destroyed && co._resumeAt <= _time + 1e-6)
				{
					co._step();
				}
			}
			_coroutines.RemoveAll(c => c._stopped || c._owner._destroyed);
			foreach (MonoBehaviour m in _behaviours().Where(b => b._on && b._started && !b._destroyed))
			{
				m._message("LateUpdate");
			}
			Input._keys.Clear();
		}

		/// <summary>
		/// Frames of 1/60 s for the given time.
		/// </summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++)
			{
				Frame(1 / 60f);
			}
		}

		/// <summary>
		/// An empty world: no objects, scenes, timers or input.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in _objects.ToArray())
			{
				go._markDestroyed();
			}
			_coroutines.Clear();
			_invokes.Clear();
			_time = 0;
			SceneManager._reset();
			Input._keys.Clear();
			Input._axes.Clear();
			Input._mouse.Clear();
		}

		static MonoBehaviour[] _behaviours()
		{
			return _objects.SelectMany(o => o._components.OfType<MonoBehaviour>()).ToArray();
		}

		// Delivers Awake, OnEnable and OnDisable as the object's activeInHierarchy now asks.
		internal static void _sync(GameObject go)
		{
			foreach (MonoBehaviour m in go._components.OfType<MonoBehaviour>().ToArray())
			{
				_sync(m);
			}
			foreach (Transform child in go.transform._children.ToArray())
			{
				_sync(child.gameObject);
			}
		}

		internal static void _sync(MonoBehaviour m)
		{
			if (m.gameObject.activeInHierarchy && !m._awoken)
			{
				m._awoken = true;
				m._message("Awake");
			}
			bool on = m.gameObject.activeInHierarchy && m.enabled;
			if (on && !m._on)
			{
				m._on = true;
				m._message("OnEnable");
			}
			else if (!on && m._on)
			{
				m._on = false;
				m.StopAllCoroutines();
				m._message("OnDisable");
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public class WaitForSeconds
	{
		internal float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public static class Random
	{
		static readonly System.Random _random = new System.Random();
		public static int Range(int minInclusive, int maxExclusive) { return maxExclusive > minInclusive ? _random.Next(minInclusive, maxExclusive) : minInclusive; }
		public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)_random.NextDouble() * (maxInclusive - minInclusive); }
	}

	public enum KeyCode { Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5 }

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	/// <summary>
	/// What the host set for this frame: key presses last one frame, axes and mouse buttons until changed.
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> _keys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
		internal static readonly HashSet<int> _mouse = new HashSet<int>();

		public static bool GetKeyDown(KeyCode key) { return _keys.Contains(key); }
		public static float GetAxis(string axisName) { return _axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static bool GetMouseButton(int button) { return _mouse.Contains(button); }

		public static void PressKey(KeyCode key) { _keys.Add(key); }
		public static void SetAxis(string axisName, float value) { _axes[axisName] = value; }

		public static void SetMouseButton(int button, bool down)
		{
			if (down)
			{
				_mouse.Add(button);
			}
			else
			{
				_mouse.Remove(button);
			}
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "persistentData")).FullName; }
		}
	}

	/// <summary>
	/// Kept in one file under persistentDataPath, a line a key.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> _prefs;

		static string _file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> _all()
		{
			return _prefs ??= File.Exists(_file) ? File.ReadAllLines(_file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static string GetString(string key, string defaultValue = "") { return _all().TryGetValue(key, out string v) ? v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return int.TryParse(GetString(key, null), out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			_all()[key] = value;
			File.WriteAllLines(_file, _prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll()
		{
			_all().Clear();
			File.Delete(_file);
		}
	}

	/// <summary>
	/// Reads Resources/ beside the program: text tables as TextAssets, view files as GameObjects (a
	/// line an object: its path, then ':' and its components); a Sprite is a blank placeholder named
	/// by its path, since the art is missing. A missing file gives null.
	/// </summary>
	public static class Resources
	{
		internal static bool _loading;

		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (typeof(T) == typeof(Sprite))
			{
				return new Sprite { name = path } as T;
			}
			if (typeof(T) == typeof(TextAsset))
			{
				return File.Exists(file + ".txt") ? new TextAsset { name = path, text = File.ReadAllText(file + ".txt") } as T : null;
			}
			if (!File.Exists(file + ".prefab"))
			{
				return null;
			}
			_loading = true;
			GameObject root = null;
			foreach (string[] line in File.ReadAllLines(file + ".prefab").Select(l => l.Split(':')))
			{
				string[] names = line[0].Trim().Split('/');
				GameObject go = new GameObject(names.Last());
				root ??= go;
				if (go != root)
				{
					go.transform.parent = root.transform.Find(string.Join("/", names.Skip(1).Take(names.Length - 2))) ?? root.transform;
				}
				foreach (string type in line.Skip(1).SelectMany(t => t.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
				{
					go.AddComponent(AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == type && typeof(Component).IsAssignableFrom(t)));
				}
			}
			_loading = false;
			return root as T;
		}
	}
}
