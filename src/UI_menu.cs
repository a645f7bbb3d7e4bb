/*
 * Drives the pause menu with a controller. A highlight moves over the children of "button",
 * Joystick1Button0 presses the highlighted UI_Button, and Joystick1Button1 closes the menu. The
 * player is stopped while the menu is open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class UI_menu : MonoBehaviour
{
	int _choose;
	private bool _canHandle;
	private GameObject _buttonChoose;
	private GameObject _button;
	private bool _saveWasOpen;

	void OnEnable()
	{
		GameManager._gameManager.GetComponent<GameManager>()._menuOpen = true;
		GameManager._player.GetComponent<Animator>().SetInteger("int", 0);
		GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		_button = transform.Find("button").gameObject;
		_buttonChoose = transform.Find("buttonChoose").gameObject;
		// The highlight appears only with control type 1 and starts on the first button.
		if (GameManager._gameManager.GetComponent<GameManager>()._controlType == 1)
		{
			_buttonChoose.SetActive(true);
			_buttonChoose.transform.position = _button.transform.GetChild(0).transform.position;
		}
		else
		{
			_buttonChoose.SetActive(false);
		}

		_canHandle = true;
		_choose = 0;
	}

	void OnDisable()
	{
		GameManager._gameManager.GetComponent<GameManager>()._menuOpen = false;
	}

	void _v_canHandle()
	{
		_canHandle = true;
	}

	void Update()
	{
		// Menu input stops while the save panel is open and in the frame it closes, so both panels
		// do not react to the same key.
		if (GameManager._gameManager.GetComponent<GameManager>()._saveOpen == false && _saveWasOpen == false)
		{
			if (Input.GetKeyDown(KeyCode.Joystick1Button1))
			{
				gameObject.SetActive(false);
			}
			if (Input.GetKeyDown(KeyCode.Joystick1Button0))
			{
				_button.transform.GetChild(_choose).gameObject.GetComponent<UI_Button>()._mouseDown();
			}
			if (_canHandle)
			{
				if (Input.GetAxis("Vertical") > 0.5f)
				{
					_canHandle = false;
					Invoke("_v_canHandle", 0.2f);
					// _choose is clamped to 0..childCount−1. The highlight is repositioned even
					// when the value does not change.
					if (_choose > 0)
					{
						_choose--;
						GetComponent<AudioSource>().Play();
					}
					_buttonChoose.transform.position = _button.transform.GetChild(_choose).transform.position;
				}
				if (Input.GetAxis("Vertical") < -0.5f)
				{
					_canHandle = false;
					Invoke("_v_canHandle", 0.2f);
					if (_choose < _button.transform.childCount - 1)
					{
						_choose++;
						GetComponent<AudioSource>().Play();
					}
					_buttonChoose.transform.position = _button.transform.GetChild(_choose).transform.position;
				}
			}
		}
	}

	/// <summary>
	/// LateUpdate runs after every Update, so _saveWasOpen still reads true in the frame after the
	/// save panel closes.
	/// </summary>
	void LateUpdate()
	{
		_saveWasOpen = GameManager._gameManager.GetComponent<GameManager>()._saveOpen;
	}
}
