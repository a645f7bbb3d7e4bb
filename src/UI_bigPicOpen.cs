/*
 * Keeps GameManager._bigPicOpen true exactly while this object is active.
 */
using UnityEngine;
public class UI_bigPicOpen : MonoBehaviour {
	 void OnEnable()
	{
		GameManager._gameManager.GetComponent<GameManager>()._bigPicOpen = true;
	}

	 void OnDisable()
	{
		GameManager._gameManager.GetComponent<GameManager>()._bigPicOpen = false;
	}
}
