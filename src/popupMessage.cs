/*
 * Shows a pop-up message and hides it after a time that depends on the text length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class popupMessage : MonoBehaviour {
	public GameObject _text;
	void OnEnable () 
	{
		GameManager._gameManager.GetComponent<GameManager>()._popupMessageOpen = true;
		StartCoroutine("_IE");
	}
	    private IEnumerator _IE()
    {
		// The 0.1 s wait lets the caller set the text before its length is read.
		yield return new WaitForSeconds(0.1f);
		int _charactersPerSecond = 0;
		if (GameManager._gameManager.GetComponent<GameManager>()._language == 0)
		{
			_charactersPerSecond = 10;
		}
		else
		{
			_charactersPerSecond = 20;
		}

		// 20 characters in language 0 stay for 20/10 + 0.5 = 2.5 s.
		yield return new WaitForSeconds(_text.GetComponent<Text>().text.Length/ (float)_charactersPerSecond+0.5f);
		gameObject.SetActive(false);
    }
	
	void OnDisable()
	{
		GameManager._gameManager.GetComponent<GameManager>()._popupMessageOpen = false;
	}
}
