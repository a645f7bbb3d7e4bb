using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each test starts from an empty world and no saves, with the example's scenes installed.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Scenes.Install();
	}

	protected static GameManager gm { get { return GameManager._gameManager.GetComponent<GameManager>(); } }

	protected static GameObject UI(string path) { return GameManager._gameManager.transform.Find(path).gameObject; }

	protected static void Boot()
	{
		SceneManager.LoadScene("0");
		Engine.Run(0.1f);
	}

	protected static void Press(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Frame(1 / 60f);
	}

	// One push of the stick, then its lock runs out.
	protected static void Move(string axis, float value)
	{
		Input.SetAxis(axis, value);
		Engine.Frame(1 / 60f);
		Input.SetAxis(axis, 0);
		Engine.Run(0.25f);
	}

	protected static GameObject Hidden(string name, GameObject parent = null)
	{
		GameObject go = Scenes.Add(name, parent, 0, 0);
		go.SetActive(false);
		return go;
	}

	// An inactive object carrying T, for the test to set its fields before it is shown.
	protected static T Make<T>(GameObject parent = null) where T : Component
	{
		return Hidden(typeof(T).Name, parent).AddComponent<T>();
	}

	// Through "load" to a room's door, the scene change over.
	protected static void Enter(string scene, int door)
	{
		gm._nextScene = scene;
		gm._doorNum = door;
		SceneManager.LoadScene("load");
		Engine.Run(1.2f);
	}
}
