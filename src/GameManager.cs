using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The object of scene "0" that persists through every scene: it holds the shared UI objects, the
/// player, the progress and the text tables, and saves and loads the slots.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameObject _gameManager;
	public static GameObject _player;
	public static Animator _playerAnimator;
	public static GameObject _UI_bag;
	public static GameObject _icon_bag;
	public static GameObject _UI_menu;
	public static GameObject _UI_save;
	public static GameObject _UI_popupMessage;
	public static GameObject _UI_sound;
	public static GameObject _blackMask;
	/// <summary>
	/// The lines of each text table by name and language, e.g. "system1".
	/// </summary>
	public static Dictionary<string, string[]> _Text = new Dictionary<string, string[]>();
	// The same lines split once into [key, text] rows.
	static Dictionary<string, string[][]> _rows = new Dictionary<string, string[][]>();

	// 0 Chinese, 1 English.
	public int _language;
	// 1 for a gamepad.
	public int _controlType;
	public string _nextScene;
	public int _doorNum;
	public bool _bagOpen;
	public bool _menuOpen;
	public bool _saveOpen;
	public bool _bigPicOpen;
	public bool _popupMessageOpen;
	public bool _changingScene;
	public bool _playerInAction;
	// Items: 0 not found, 1 in the bag, 2 used.
	public int[] _save_items = new int[50];
	public int[] _save_scene = new int[100];
	public int _useItemsNum;
	public GameObject _useItemsShowObject;
	public GameObject _chooseTips;
	public List<GameObject> _tipsList = new List<GameObject>();

	// Rows [key, text] of the current language.
	public string[][] _array_items { get { return _rows["items" + _language]; } }
	public string[][] _array_popup { get { return _rows["popup" + _language]; } }
	public string[][] _array_chat { get { return _rows["chat" + _language]; } }

	void Awake()
	{
		_gameManager = gameObject;
		DontDestroyOnLoad(gameObject);
		_UI_bag = transform.Find("UI_bag").gameObject;
		_icon_bag = transform.Find("icon_bag").gameObject;
		_UI_menu = transform.Find("UI_menu").gameObject;
		_UI_save = transform.Find("UI_save").gameObject;
		_UI_popupMessage = transform.Find("UI_popupMessage").gameObject;
		_UI_sound = transform.Find("UI_sound").gameObject;
		_blackMask = transform.Find("blackMask").gameObject;
		_player = transform.Find("player").gameObject;
		_playerAnimator = _player.GetComponent<Animator>();
		foreach (string _table in new string[] { "items", "popup", "chat", "system" })
		{
			for (int i = 0; i < 2; i++)
			{
				_Text[_table + i] = Resources.Load<TextAsset>("text/" + _table + i).text.TrimEnd().Split('\n');
				_rows[_table + i] = System.Array.ConvertAll(_Text[_table + i], _line => _line.Split('\t'));
			}
		}
		// Slot 0 holds the progress as the last room entry left it.
		_loadProgress("0");
		SceneManager.sceneLoaded += _sceneLoaded;
	}

	void Start()
	{
		SceneManager.LoadScene("start");
	}

	/// <summary>
	/// The scene "load" only hands over to _nextScene.
	/// </summary>
	void _sceneLoaded(Scene _scene, LoadSceneMode _mode)
	{
		if (_scene.name == "load")
		{
			_changingScene = true;
			_tipsList.Clear();
			_chooseTips = null;
			SceneManager.LoadScene(_nextScene);
		}
	}

	public bool _playerCanMove()
	{
		return !(_bagOpen || _menuOpen || _saveOpen || _popupMessageOpen || _changingScene || _playerInAction);
	}

	public void _void_save(string _slot)
	{
		PlayerPrefs.SetString(_slot + "sceneName", SceneManager.GetActiveScene().name);
		PlayerPrefs.SetInt(_slot + "doorNum", _doorNum);
		PlayerPrefs.SetString(_slot + "items", string.Join(",", _save_items));
		PlayerPrefs.SetString(_slot + "scene", string.Join(",", _save_scene));
	}

	public void _void_load(string _slot)
	{
		string _sceneName = PlayerPrefs.GetString(_slot + "sceneName", "");
		if (_sceneName != "")
		{
			_loadProgress(_slot);
			_nextScene = _sceneName;
			_doorNum = PlayerPrefs.GetInt(_slot + "doorNum", 0);
			_UI_save.SetActive(false);
			_UI_menu.SetActive(false);
			SceneManager.LoadScene("load");
		}
	}

	void _loadProgress(string _slot)
	{
		string _items = PlayerPrefs.GetString(_slot + "items", "");
		if (_items != "")
		{
			_save_items = System.Array.ConvertAll(_items.Split(','), int.Parse);
			_save_scene = System.Array.ConvertAll(PlayerPrefs.GetString(_slot + "scene", "").Split(','), int.Parse);
		}
	}

	public void _resetSave()
	{
		_save_items = new int[50];
		_save_scene = new int[100];
	}
}
