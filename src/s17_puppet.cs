/*
 * Start restores the state saved in scene slot 50: when it is 1, _changePuppetPosition shows and
 * _collider hides. A coroutine then polls the GameManager save arrays. Once the condition holds,
 * it writes 1 to slot 50, shows _move and hides _collider, so later loads take the first path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class s17_puppet : MonoBehaviour {
	public GameObject _move;
	public GameObject _collider;
	public GameObject _changePuppetPosition;
	void Start () {
		// Without a GameManager this setup is skipped, and the coroutine keeps polling.
		if (GameManager._gameManager != null) {
			if (GameManager._gameManager.GetComponent<GameManager> ()._save_scene [50] == 1) {
				_changePuppetPosition.SetActive (true);
				_collider.SetActive (false);
			}
		}

		StartCoroutine ("_IE");
	}

	/// <summary>
	/// Polls every 0.5 seconds until a GameManager exists, items 23 to 29 all hold 2 and slot 50 is
	/// still 0, then records the event once.
	/// </summary>
	IEnumerator _IE(){
		do {
			yield return new WaitForSeconds (0.5f);
		} while(
			GameManager._gameManager == null ||
			GameManager._gameManager.GetComponent<GameManager> ()._save_items [23] != 2 ||
			GameManager._gameManager.GetComponent<GameManager> ()._save_items [24] != 2 ||
			GameManager._gameManager.GetComponent<GameManager> ()._save_items [25] != 2 ||
			GameManager._gameManager.GetComponent<GameManager> ()._save_items [26] != 2 ||
			GameManager._gameManager.GetComponent<GameManager> ()._save_items [27] != 2 ||
			GameManager._gameManager.GetComponent<GameManager> ()._save_items [28] != 2 ||
			GameManager._gameManager.GetComponent<GameManager> ()._save_items [29] != 2 ||
			GameManager._gameManager.GetComponent<GameManager> ()._save_scene [50] != 0
		);
		GameManager._gameManager.GetComponent<GameManager> ()._save_scene [50] = 1;
		_move.SetActive (true);
		_collider.SetActive (false);
	}
}
