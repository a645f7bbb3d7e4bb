// Stand-in for the Unity engine: scene loading. A load takes effect at the start of the next frame;
// the host builds the scene's objects in its sceneLoaded handler.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		/// <summary>
		/// The host's scene build list, in build index order.
		/// </summary>
		public static readonly List<string> scenesInBuild = new List<string>();
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		static Scene _active;
		static string _pending;

		public static Scene GetActiveScene() { return _active; }
		public static void LoadScene(string sceneName) { _pending = sceneName; }
		public static void LoadScene(int sceneBuildIndex) { _pending = scenesInBuild[sceneBuildIndex]; }

		// Every root not kept by DontDestroyOnLoad goes, then the new scene is active.
		internal static void _loadPending()
		{
			if (_pending != null)
			{
				_active = new Scene { name = _pending, buildIndex = scenesInBuild.IndexOf(_pending) };
				_pending = null;
				foreach (GameObject root in Engine._objects.Where(o => o.transform.parent == null && !o._keep).ToArray())
				{
					Object.Destroy(root);
				}
				sceneLoaded?.Invoke(_active, LoadSceneMode.Single);
			}
		}

		internal static void _reset()
		{
			scenesInBuild.Clear();
			sceneLoaded = null;
			_active = new Scene();
			_pending = null;
		}
	}
}
