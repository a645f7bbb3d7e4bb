/*
 * Runs the save/load slot panel. _choose holds the picked slot number, which is written by
 * UI_Button from the slot icon's name. Controller directions press another icon's UI_Button using
 * child offsets from _choose, and Joystick1Button0 presses confirm. GameManager._saveOpen mirrors
 * whether the panel is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class UI_save : MonoBehaviour {

	public string _saveChoose;
	public bool _SaveOrLoad;
	public int _choose;
	private bool _canHandle;
	private GameObject _8icon;
	private GameObject _confirm;
	void Start () 
	{
		_8icon = transform.Find("icon").gameObject;
		_confirm = transform.Find("confirm").gameObject;
	}
	
	void OnEnable () 
	{
		GameManager._gameManager.GetComponent<GameManager>()._saveOpen = true;
		_canHandle = true;
		_choose = 0;
		_saveChoose = "";
		// These children are found directly because OnEnable runs before Start on first
		// activation, when _confirm is not yet cached.
		transform.Find("choose").gameObject.SetActive(false);
		transform.Find("confirm").gameObject.SetActive(false);
	}
    /// <summary>
    /// Blocks directional input for 0.2 s after each move.
    /// </summary>
    private IEnumerator _IE_canHandle()
    {
		_canHandle = false;
		yield return new WaitForSeconds(0.2f);
		_canHandle = true;
	}


    void Update()
    {
		if (Input.GetKeyDown(KeyCode.Joystick1Button1))
		{
			gameObject.SetActive(false);
		}
		if(Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
			_confirm.GetComponent<UI_Button>()._mouseDown();
		}
		if (_canHandle)
        {
			if (Input.GetAxis("Horizontal") > 0.5f)
			{
				StartCoroutine("_IE_canHandle");
				// Right presses child _choose. Right after opening, _choose is 0, so it picks
				// child 0.
				if (_choose < 8)
                {
					_8icon.transform.GetChild(_choose).gameObject.GetComponent<UI_Button>()._mouseDown();
					GetComponent<AudioSource>().Play();
				}

			}
			if (Input.GetAxis("Horizontal") < -0.5f)
			{
				StartCoroutine("_IE_canHandle");
				if (_choose > 1)
                {
					_8icon.transform.GetChild(_choose-2).gameObject.GetComponent<UI_Button>()._mouseDown();
					GetComponent<AudioSource>().Play();
				}

			}
			if (Input.GetAxis("Vertical") > 0.5f)
			{
				StartCoroutine("_IE_canHandle");
				if (_choose > 4)
                {
					_8icon.transform.GetChild(_choose - 5).gameObject.GetComponent<UI_Button>()._mouseDown();
					GetComponent<AudioSource>().Play();
				}

			}
			if (Input.GetAxis("Vertical") < -0.5f)
			{
				StartCoroutine("_IE_canHandle");
				if (_choose < 5)
                {
					_8icon.transform.GetChild(_choose + 3).gameObject.GetComponent<UI_Button>()._mouseDown();
					GetComponent<AudioSource>().Play();
				}

			}
		}

    }
	void OnDisable()
	{
		GameManager._gameManager.GetComponent<GameManager>()._saveOpen = false;
	}
}
