/*
 * Loads scene "0" on start when no active object named GameManager is found.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ifNoGameManagerReturn0 : MonoBehaviour {
	GameObject _gameManager;
	void Start () {
		try{
			_gameManager = GameObject.Find("GameManager");
		}catch{
			print (1);
			throw;
		}

		if (_gameManager == null) {
			SceneManager.LoadScene ("0");
		}
	}

}
