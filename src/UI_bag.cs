/*
 * Shows items whose _save_items entry equals 1 in a 3×3 grid. Navigation moves between page 0
 * (list entries 0 to 8) and page 1 (entries 9 to 17). _3x3 is the single place that selects a
 * cell, and it maps a cell and page to _list[cell + page*9]. Paging, the item buttons and
 * controller input in Update all go through it. A short _canHandle lockout, re-armed by Invoke,
 * debounces stick input. Using the item that matches GameManager's expected item while a tip is
 * chosen marks that item 2, so it is left out of the list next time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class UI_bag : MonoBehaviour
{

	public List<int> _list = new List<int>();
	public GameObject _icon;
	public GameObject _iconBG;
	public GameObject _itemsDetail;
	public int _nowPage;
	public int[] _allItems = new int[50];
	public int _3x3choose;
	public int _itemChoose;
	public int _itemNum;
	private GameObject _confirm;
	private GameObject _sound1;
	private bool _canHandle;
	void Start()
	{
		_confirm = transform.Find("confirm").gameObject;
		_sound1 = transform.Find("sound1").gameObject;
	}

	void OnEnable()
	{
		// The _bagOpen flag is true while the panel is active and is cleared in OnDisable.
		GameManager._gameManager.GetComponent<GameManager>()._bagOpen = true;

		foreach (Transform _icons in _iconBG.transform)
		{
			_icons.gameObject.SetActive(false);
		}
		_itemsDetail.SetActive(false);
		// -1 means no cell is selected. Update and _3x3 treat it as the spot before cell 0.
		_itemChoose = -1;
		_3x3choose = -1;
		_nowPage = 0;
		_list.Clear();
		if (GameManager._gameManager != null)
		{
			// The list holds item IDs, not slots. For example, entries 1 at indices 2 and 7 give
			// _list = {2, 7}.
			for (int i = 0; i < GameManager._gameManager.GetComponent<GameManager>()._save_items.Length; i++)
			{
				if (GameManager._gameManager.GetComponent<GameManager>()._save_items[i] == 1)
				{
					_list.Add(i);
				}
			}
		}
		foreach (Transform _icons in _icon.transform)
		{
			_icons.gameObject.SetActive(false);
			// Every icon is reset to the "none" sprite before the first page is filled.
			_icons.gameObject.GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>("UI/itemsIcon/none"));
		}
		int _iconNum = 0;
		if (_list.Count > 9)
		{
			_iconNum = 9;
		}
		else
		{
			_iconNum = _list.Count;
		}
		if (_list.Count > 0)
		{
			for (int i = 0; i < _iconNum; i++)
			{
				_icon.transform.GetChild(i).gameObject.SetActive(true);
				_icon.transform.GetChild(i).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>("UI/itemsIcon/" + _list[i]));
			}
		}
		// Player movement is stopped 0.1 s later and input is accepted 0.2 s later, so the click
		// or key that opened the bag is not taken as a bag action.
		Invoke("_start", 0.1f);
		_canHandle = false;
		Invoke("_v_canHandle", 0.2f);
	}

	void _start()
	{
		GameManager._playerAnimator.SetInteger("int", 0);
		GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		GameManager._player.GetComponent<PolyNavAgent>().SetDestination(GameManager._player.transform.position);
	}

	/// <summary>
	/// Only page 0 with more than 9 items can advance. Cell 0 of page 1 becomes selected.
	/// </summary>
	public void _rightPage()
	{
		if (_nowPage == 0 && _list.Count > 9)
		{
			_nowPage++;
			foreach (Transform _iconBG in _iconBG.transform)
			{
				_iconBG.gameObject.SetActive(false);
			}
			foreach (Transform _icons in _icon.transform)
			{
				_icons.gameObject.SetActive(false);
			}
			_3x3(0);
			for (int i = 0; i < 9; i++)
			{
				// With 13 items, page 1 shows 13 − 9 = 4 icons in cells 0 to 3.
				if (i < _list.Count - _nowPage * 9)
				{
					_icon.transform.GetChild(i).gameObject.SetActive(true);
					_icon.transform.GetChild(i).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>("UI/itemsIcon/" + _list[i + 9]));
				}
			}
		}
	}

	public void _leftPage()
	{
		if (_nowPage == 1)
		{
			_nowPage--;
			foreach (Transform _iconBG in _iconBG.transform)
			{
				_iconBG.gameObject.SetActive(false);
			}
			foreach (Transform _icons in _icon.transform)
			{
				_icons.gameObject.SetActive(false);
			}
			// Moving left from the left column of page 1 lands on the same row's right column on
			// page 0; from another column the same cell of page 0 is chosen.
			if (_3x3choose == 0)
			{
				_3x3(2);
			}
			else if (_3x3choose == 3)
			{
				_3x3(5);
			}
			else if (_3x3choose == 6)
			{
				_3x3(8);
			}
			else
			{
				_3x3(_3x3choose);
			}

			// Page 0 is reached only after page 1 existed, so all 9 of its cells have items.
			for (int i = 0; i < 9; i++)
			{
				_icon.transform.GetChild(i).gameObject.SetActive(true);
				_icon.transform.GetChild(i).GetComponent<Image>().sprite = Instantiate(Resources.Load<Sprite>("UI/itemsIcon/" + _list[i]));
			}
		}
	}

	public void _3x3(int _3x3Num)
	{
		// Cells beyond the list end are ignored. For example, cell 2 on page 1 reads _list[11] and
		// needs at least 12 items.
		if (_3x3Num + _nowPage * 9 < _list.Count)
		{
			_sound1.GetComponent<AudioSource>().Play();
			_itemChoose = _list[_3x3Num + _nowPage * 9];
			_3x3choose = _3x3Num;
			foreach (Transform _iconBG in _iconBG.transform)
			{
				_iconBG.gameObject.SetActive(false);
			}
			_iconBG.transform.GetChild(_3x3Num).gameObject.SetActive(true);
			_itemsDetail.SetActive(true);
			string _details = "";
			// Rows of _array_items hold an ID and its text. The last row whose ID matches gives
			// the detail text.
			for (int i = 0; i < GameManager._gameManager.GetComponent<GameManager>()._array_items.Length; i++)
			{
				if (GameManager._gameManager.GetComponent<GameManager>()._array_items[i][0] == _itemChoose.ToString())
				{
					_details = GameManager._gameManager.GetComponent<GameManager>()._array_items[i][1];
				}
			}
			_itemsDetail.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = _details;
		}
	}

	public void _useItems()
	{
		if (_canHandle)
		{
			// A used item counts only if it equals GameManager._useItemsNum and a tip has been
			// chosen. Any other item shows one of popup rows 0 to 3 at random, because the integer
			// Random.Range excludes its upper bound.
			if (_itemChoose == GameManager._gameManager.GetComponent<GameManager>()._useItemsNum && GameManager._gameManager.GetComponent<GameManager>()._chooseTips != null)
			{
				GameManager._gameManager.GetComponent<GameManager>()._useItemsShowObject.SetActive(true);
				GameManager._gameManager.GetComponent<GameManager>()._chooseTips.SetActive(false);
				GameManager._UI_sound.transform.Find("success").GetComponent<AudioSource>().Play();
				GameManager._gameManager.GetComponent<GameManager>()._save_items[_itemChoose] = 2;
			}
			else
			{
				GameManager._UI_popupMessage.SetActive(false);
				GameManager._UI_popupMessage.SetActive(true);
				string _message = GameManager._gameManager.GetComponent<GameManager>()._array_popup[Random.Range(0, 4)][1];
				GameManager._UI_popupMessage.transform.Find("Text").GetComponent<Text>().text = _message;
				GameManager._UI_popupMessage.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(_message.Length * 40, 67);
			}
			// The bag closes after any use attempt, whether it succeeds or fails.
			gameObject.SetActive(false);

		}
	}

	void OnDisable()
	{
		GameManager._gameManager.GetComponent<GameManager>()._bagOpen = false;
	}

	void _v_canHandle()
	{
		_canHandle = true;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Joystick1Button1))
		{
			gameObject.SetActive(false);
		}
		if (Input.GetKeyDown(KeyCode.Joystick1Button0))
		{
			if (_confirm.activeInHierarchy)
			{
				_useItems();
			}
		}
		if (_canHandle)
		{
			// With control type 1, cell 0 is selected as soon as input opens, so the controller
			// always has a cursor.
			if (GameManager._gameManager.GetComponent<GameManager>()._controlType == 1 && _3x3choose == -1)
			{
				_3x3(_3x3choose + 1);
			}
			if (Input.GetAxis("Horizontal") > 0.5f && _list.Count > 0)
			{
				_canHandle = false;
				Invoke("_v_canHandle", 0.2f);
				// Moving right from the right column turns to page 1, and moving left from the
				// left column or from no selection returns to page 0.
				if (_3x3choose == 2 || _3x3choose == 5 || _3x3choose == 8)
				{
					_rightPage();
				}
				else
				{
					_3x3(_3x3choose + 1);
				}
			}
			else if (Input.GetAxis("Horizontal") < -0.5f)
			{
				_canHandle = false;
				Invoke("_v_canHandle", 0.2f);
				if (_3x3choose == -1 || _3x3choose == 0 || _3x3choose == 3 || _3x3choose == 6)
				{
					_leftPage();
				}
				else
				{
					_3x3(_3x3choose - 1);
				}
			}
			if (Input.GetAxis("Vertical") < -0.5f)
			{
				_canHandle = false;
				Invoke("_v_canHandle", 0.2f);
				if (_3x3choose > -1 && _3x3choose < 6)
				{
					// Moving down from a row that is not full falls back to a cell further left.
					// For example, with 5 items on page 0, down from cell 2 tries cell 5 and then
					// picks cell 4.
					if (_3x3choose == 2 || _3x3choose == 5)
					{
						if (_3x3choose + 3 + _nowPage * 9 < _list.Count)
						{
							_3x3(_3x3choose + 3);
							return;
						}
						else if (_3x3choose + 2 + _nowPage * 9 < _list.Count)
						{
							_3x3(_3x3choose + 2);
							return;
						}
						else if (_3x3choose + 1 + _nowPage * 9 < _list.Count)
						{
							_3x3(_3x3choose + 1);
							return;
						}
					}
					else if (_3x3choose == 1 || _3x3choose == 4)
					{
						if (_3x3choose + 3 + _nowPage * 9 < _list.Count)
						{
							_3x3(_3x3choose + 3);
							return;
						}
						else if (_3x3choose + 2 + _nowPage * 9 < _list.Count)
						{
							_3x3(_3x3choose + 2);
							return;
						}
					}
					else if (_3x3choose == 0 || _3x3choose == 3)
					{
						if (_3x3choose + 3 + _nowPage * 9 < _list.Count)
						{
							_3x3(_3x3choose + 3);
							return;
						}

					}

				}
			}
			else if (Input.GetAxis("Vertical") > 0.5f)
			{
				_canHandle = false;
				Invoke("_v_canHandle", 0.2f);
				// Moving up works only from the second and third rows.
				if (_3x3choose > 2)
				{
					_3x3(_3x3choose - 3);
				}
			}
		}
	}
}
