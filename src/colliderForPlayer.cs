/*
 * Shows one or two assigned objects while the player is inside this trigger and hides them when
 * the player leaves. It can optionally require a saved items or scene value to pass an equal,
 * greater or less test. A coroutine started in OnEnable checks every 0.2 s. It shifts the box
 * collider 100 units up while the player can't move, or while a big picture is open and this
 * collider isn't flagged for it, then restores it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class colliderForPlayer : MonoBehaviour {
	public GameObject _object1;
	public GameObject _object2;
	public bool _isBigPicCollider;
	public bool _loadGm;
	public enum option2{items,scene}
	public option2 _load;
	public int _number;
	public enum option3{equal,greater,less}
	public option3 _equalGreaterLess;
	public int _value;

	void OnEnable(){
		transform.position = new Vector3 (transform.position.x, transform.position.y, 10);
		GetComponent<BoxCollider2D> ().offset = new Vector2 (0, 0);
		StartCoroutine ("_IE");
	}

	void OnTriggerEnter2D(Collider2D _Collider){
		// Entry counts only while GameManager reports the player can move. While a big picture is
		// open, only colliders flagged _isBigPicCollider react.
		if (_Collider.tag == "Player" && GameManager._gameManager.GetComponent<GameManager> ()._playerCanMove ()) {
			if (GameManager._gameManager.GetComponent<GameManager> ()._bigPicOpen == false) {
				_show ();
			} else {
				if (_isBigPicCollider) {
					_show ();
				}
			}
		}
	}

	void _show(){
		int _loadValue = 0;
		bool _setActive = true;
		//判断读取条件
		if (_loadGm) {
			if (_load.ToString () == "items") {
				_loadValue = GameManager._gameManager.GetComponent<GameManager>()._save_items [_number];
			}else if (_load.ToString () == "scene") {
				_loadValue = GameManager._gameManager.GetComponent<GameManager>()._save_scene [_number];
			}
			if (_equalGreaterLess.ToString () == "equal") {
				if (_loadValue == _value) {
					_setActive = true;
				} else {
					_setActive = false;
				}
			}else if (_equalGreaterLess.ToString () == "greater") {
				if (_loadValue > _value) {
					_setActive = true;
				} else {
					_setActive = false;
				}
			}else if (_equalGreaterLess.ToString () == "less") {
				if (_loadValue < _value) {
					_setActive = true;
				} else {
					_setActive = false;
				}
			}
		}

		if (_setActive) {
			if (_object1 != null) {
				_object1.SetActive (true);
			} else {
				print ("没有挂载对象");
			}
			if (_object2 != null) {
				print ("显示了两个对象");
				_object2.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Leaving hides both objects regardless of the movement or big-picture state.
	/// </summary>
	void OnTriggerExit2D(Collider2D _Collider){
		if (_Collider.tag == "Player") {
			if (_object1 != null) {
				_object1.SetActive (false);
			}
			if (_object2 != null) {
				_object2.SetActive (false);
			}
		}
	}

	IEnumerator _IE(){
		while (true) {
			yield return new WaitForSeconds (0.2f);
			// The offset is first moved after one more 0.2 s wait inside the loop. It is restored
			// 0.1 s after movement is allowed again.
			if (GameManager._gameManager.GetComponent<GameManager> ()._playerCanMove () == false) {
				while (GameManager._gameManager.GetComponent<GameManager> ()._playerCanMove () == false) {
					yield return new WaitForSeconds (0.2f);
					GetComponent<BoxCollider2D> ().offset = new Vector2 (0, 100);
				}
				yield return new WaitForSeconds (0.1f);
				GetComponent<BoxCollider2D> ().offset = new Vector2 (0, 0);
			}
			if (GameManager._gameManager.GetComponent<GameManager> ()._bigPicOpen == true) {
				if (_isBigPicCollider == false) {
					GetComponent<BoxCollider2D> ().offset = new Vector2 (0, 100);
					while (GameManager._gameManager.GetComponent<GameManager> ()._bigPicOpen == true) {
						yield return new WaitForSeconds (0.2f);
					}
					yield return new WaitForSeconds (0.1f);
					GetComponent<BoxCollider2D> ().offset = new Vector2 (0, 0);
				}
			}
		}
	}
}
