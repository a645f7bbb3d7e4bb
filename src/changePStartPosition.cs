/*
 * On scene start with a player present, moves the player to the child chosen by GameManager's door
 * number and shows that child. It also resets the player's animation and scale, clears the
 * big-picture flag, hides the black mask and saves slot "0". One second later it clears the
 * changing-scene flag.
 */
using UnityEngine;

public class changePStartPosition : MonoBehaviour {
	Vector3 _position;
	public float _playerScale = 1f;
	void Start() {
		if (GameManager._player != null) {
			// The door number is used directly as a child index, so door 2 selects the third
			// child.
			int _door = GameManager._gameManager.GetComponent<GameManager> ()._doorNum;
			transform.GetChild (_door).gameObject.SetActive (true);

			_position = transform.GetChild (_door).position;
			GameManager._player.transform.position = _position;

			//关闭黑幕
			GameManager._blackMask.GetComponent<en_alphaShowHide> ().StartCoroutine ("_IE_hide");
			GameManager._playerAnimator.SetInteger ("int", 0);
			GameManager._player.transform.localScale = new Vector3 (_playerScale, _playerScale, _playerScale);
			GameManager._gameManager.GetComponent<GameManager> ()._bigPicOpen = false;
			// Slot 0, the continue data, follows each room entry.
			GameManager._gameManager.GetComponent<GameManager> ()._void_save ("0");
		}

		// This is scheduled even without a player, so _changingScene is cleared whenever a
		// GameManager exists.
		Invoke("_playerCanMove", 1f);
	}

	void _playerCanMove(){
		if(GameManager._gameManager != null)
		GameManager._gameManager.GetComponent<GameManager> ()._changingScene = false;
	}
		
}
