/*
 * Same trigger behavior as colliderForPlayer but without the saved-value test. The player entering
 * while movement is allowed shows _object1 and _object2, and leaving hides them. While a big
 * picture is open, only _isBigPicCollider instances react.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class colliderForPlayerLoad : MonoBehaviour {
	public GameObject _object1;
	public GameObject _object2;
	public bool _isBigPicCollider;

	void OnEnable(){
		// Zeroing the offset on each enable undoes any 100-unit shift left behind when the object
		// was disabled while the coroutine had the collider moved.
		transform.position = new Vector3 (transform.position.x, transform.position.y, 10);
		GetComponent<BoxCollider2D> ().offset = new Vector2 (0, 0);
		StartCoroutine ("_IE");
	}

	void OnTriggerEnter2D(Collider2D _Collider){
		if (_Collider.tag == "Player" && GameManager._gameManager.GetComponent<GameManager> ()._playerCanMove()) {
			if (GameManager._gameManager.GetComponent<GameManager> ()._bigPicOpen == false) {
				if (_object1 != null) {
					_object1.SetActive (true);
				} else {
					print ("没有挂载对象");
				}
				if (_object2 != null) {
					print ("显示了两个对象");
					_object2.SetActive (true);
				}

			} else {
				if (_isBigPicCollider) {
					if (_object1 != null) {
						_object1.SetActive (true);
					}
					if (_object2 != null) {
						_object2.SetActive (true);
					}
				}
			}
		}
	}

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
			// On each 0.2 s tick the box is moved 100 units up while the player can't move, or
			// while a big picture is open for a non-flagged collider. It is moved back 0.1 s after
			// that condition ends.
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
