using UnityEngine;
using UnityEngine.SceneManagement;

public class ifNoGameManagerReturn0 : MonoBehaviour {
	GameObject _gameMamager;
	void Start () {
		try{
			_gameMamager = GameObject.Find("GameManager");
		}catch{
			print (1);
			throw;
		}

		if (_gameMamager == null) {
			// Without a GameManager object the scene cannot run, so the first scene is loaded
			// instead.
			SceneManager.LoadScene ("0");
		}
	}

}
