/*
 * Routes every UI click to an action chosen by the string _buttonName: opening the bag, menu or
 * save panel, picking and confirming save slots, and starting, continuing or leaving a game. Save
 * state lives in PlayerPrefs under keys formed from a slot name plus "sceneName" or "doorNum".
 * Slot "0" marks a game that can be continued. Panels are reached through static GameManager
 * fields, and controller scripts call _mouseDown directly to reuse the same logic.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class UI_Button : MonoBehaviour ,IPointerDownHandler
{
	public string _buttonName;
	public GameObject _showObject;
	public GameObject _hideObject;
	private string[] _line;
	void OnEnable()
	{
		// A save slot's GameObject name is its slot key, so the preview picture is refreshed each
		// time the panel is shown.
		if (_buttonName == "saveIcon")
		{
			_showSaveIconPic();
		}
		if(_buttonName == "continueGame")
		{
			// The continue button hides itself when slot "0" has no scene stored.
			if(PlayerPrefs.GetString("0sceneName","") == "")
			{
				gameObject.SetActive(false);
			}
		}
	}

	void _showSaveIconPic()
	{
		// For an icon named "3", this reads "3sceneName". An empty result falls back to the
		// picture "0".
		string _playerPrefsString = PlayerPrefs.GetString(gameObject.name + "sceneName", "");
		if (_playerPrefsString != "")
		{
			transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/savePic/" + _playerPrefsString);
		}
		else
		{
			transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/savePic/0");
		}
	}

	public void OnPointerDown(PointerEventData _eventData)
	{
		// 點擊事件後所要執行的內容
		_mouseDown();
	}

	/// <summary>
	/// Every named branch is checked in turn. After them, _showObject and _hideObject are applied
	/// for any button, whatever its name.
	/// </summary>
	public void _mouseDown()
	{
		if (_buttonName == "bagIcon")
		{
			if (GameManager._gameManager.GetComponent<GameManager>()._playerCanMove())
			{	
				GameManager._UI_bag.SetActive(true);
				// A freshly opened bag shows no confirm button until an item cell is picked.
				GameManager._UI_bag.transform.Find("confirm").gameObject.SetActive(false);
				// The bag panel is placed relative to the bag icon, 250 left and 200 up in local
				// units.
				GameManager._UI_bag.GetComponent<RectTransform>().localPosition = GameManager._icon_bag.GetComponent<RectTransform>().localPosition+new Vector3(-250,200,0);
			}
            else
			{
				GameManager._UI_bag.SetActive(false);
			}
		}
		if (_buttonName == "bagUIRight")
		{
			GameManager._UI_bag.GetComponent<UI_bag>()._rightPage();
		}
		if (_buttonName == "bagUILeft")
		{
			GameManager._UI_bag.GetComponent<UI_bag>()._leftPage();
		}
		if (_buttonName == "bagUIItemIcon" && gameObject.activeInHierarchy)
		{
			// Item cell objects are named by their grid index 0 to 8, and that index is passed on
			// to the bag.
			GameManager._UI_bag.GetComponent<UI_bag>()._3x3(System.Int32.Parse(gameObject.name));
		}
		if (_buttonName == "bagUIConfirm")
		{
			GameManager._UI_bag.GetComponent<UI_bag>()._useItems();
		}
		if (_buttonName == "menuIcon")
		{
			if (GameManager._gameManager.GetComponent<GameManager>()._playerCanMove())
			{
				GameManager._UI_menu.SetActive(true);
			}
			else
			{
				GameManager._UI_menu.SetActive(false);
			}
		}
		if (_buttonName == "menu_save")
		{
			GameManager._UI_save.SetActive(true);
			GameManager._UI_save.GetComponent<UI_save>()._SaveOrLoad = true;
		}
		if (_buttonName == "menu_load")
		{
			GameManager._UI_save.SetActive(true);
			GameManager._UI_save.GetComponent<UI_save>()._SaveOrLoad = false;
		}
		if (_buttonName == "menu_exit")
		{
			GameManager._blackMask.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			GameManager._blackMask.GetComponent<en_alphaShowHide>().StartCoroutine("_IE_hide");
			// Leaving goes through the "load" scene with "start" stored as the next scene.
			GameManager._gameManager.GetComponent<GameManager>()._nextScene = "start";
			SceneManager.LoadScene("load");
		}
		if (_buttonName == "saveIcon")
		{
			// Both branches record the slot and show the confirm box below it. Save mode shows
			// confirm child 0, and load mode shows child 1.
			if (GameManager._UI_save.GetComponent<UI_save>()._SaveOrLoad == true)
			{
				GameManager._UI_save.GetComponent<UI_save>()._choose = System.Convert.ToInt32(gameObject.name);
				GameObject _save_confirm = GameManager._UI_save.transform.Find("confirm").gameObject;
				_save_confirm.SetActive(true);
				_save_confirm.transform.GetChild(0).gameObject.SetActive(true);
				_save_confirm.transform.GetChild(1).gameObject.SetActive(false);
				GameManager._UI_save.transform.Find("confirm").gameObject.GetComponent<RectTransform>().position = gameObject.GetComponent<RectTransform>().position + new Vector3(0, -1.5f, 0);
				GameManager._UI_save.transform.Find("choose").gameObject.SetActive(true);
				GameManager._UI_save.transform.Find("choose").gameObject.GetComponent<RectTransform>().localPosition = gameObject.GetComponent<RectTransform>().localPosition;
			}
			else
			{
				GameManager._UI_save.GetComponent<UI_save>()._choose = System.Convert.ToInt32(gameObject.name);
				GameObject _save_confirm = GameManager._UI_save.transform.Find("confirm").gameObject;
				_save_confirm.SetActive(true);
				_save_confirm.transform.GetChild(0).gameObject.SetActive(false);
				_save_confirm.transform.GetChild(1).gameObject.SetActive(true);
				GameManager._UI_save.transform.Find("confirm").gameObject.GetComponent<RectTransform>().position = gameObject.GetComponent<RectTransform>().position + new Vector3(0, -1.5f, 0);
				GameManager._UI_save.transform.Find("choose").gameObject.SetActive(true);
				GameManager._UI_save.transform.Find("choose").gameObject.GetComponent<RectTransform>().localPosition = gameObject.GetComponent<RectTransform>().localPosition;
			}
		}
		if (_buttonName == "save_confirm")
		{
			// UI_save resets _choose to 0 when enabled, so confirming does nothing until a slot
			// has been picked.
			if (GameManager._UI_save.GetComponent<UI_save>()._choose > 0)
			{
				if (GameManager._UI_save.GetComponent<UI_save>()._SaveOrLoad == true)
				{
					GameManager._gameManager.GetComponent<GameManager>()._void_save(GameManager._UI_save.GetComponent<UI_save>()._choose.ToString());
					GameManager._UI_save.SetActive(false);
					GameManager._UI_menu.SetActive(false);
					// The pop-up is switched off and on so its OnEnable runs again and restarts
					// its timer even if it is already showing.
					GameManager._UI_popupMessage.SetActive(false);
					GameManager._UI_popupMessage.SetActive(true);
					string _language = GameManager._gameManager.GetComponent<GameManager>()._language.ToString();

					string _message = GameManager._Text["system" + _language][4];
					GameManager._UI_popupMessage.transform.Find("Text").GetComponent<Text>().text = _message;
					// Width grows 40 per character. For example, a 6-character message gets a
					// 240×67 box.
					GameManager._UI_popupMessage.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(_message.Length * 40, 67);

				}
				else
				{
					GameManager._gameManager.GetComponent<GameManager>()._void_load(GameManager._UI_save.GetComponent<UI_save>()._choose.ToString());
				}
			}
		}
		if (_buttonName == "continueGame")
		{
			if (PlayerPrefs.GetString("0sceneName", "") != "")
			{
				GameManager._gameManager.GetComponent<GameManager>()._nextScene = PlayerPrefs.GetString("0sceneName", "");
				GameManager._gameManager.GetComponent<GameManager>()._doorNum = PlayerPrefs.GetInt("0doorNum", 0);
				SceneManager.LoadScene("load");
			}
		}
		if (_buttonName == "newGame")
		{
			// A new game clears the save data and enters scene "1" at door 0.
			GameManager._gameManager.GetComponent<GameManager>()._resetSave();
			GameManager._gameManager.GetComponent<GameManager>()._nextScene = "1";
			GameManager._gameManager.GetComponent<GameManager>()._doorNum = 0;
			SceneManager.LoadScene("load");
		}
		if (_showObject != null)
		{
			_showObject.SetActive(true);
		}
		if (_hideObject != null)
		{
			_hideObject.SetActive(false);
		}
		//除錯
		if (_buttonName == "test_nextScene")
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
			GameManager._gameManager.GetComponent<GameManager>()._doorNum = 0;
			GameManager._gameManager.GetComponent<GameManager>()._playerInAction = false;
		}
		if (_buttonName == "test_lastScene")
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
			GameManager._gameManager.GetComponent<GameManager>()._doorNum = 0;
			GameManager._gameManager.GetComponent<GameManager>()._playerInAction = false;
		}
	}
}
