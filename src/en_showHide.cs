/*
 * Each time the object is enabled, waits _waitingTime seconds, then shows one object, hides
 * another and may hide itself. On disable, it shows and hides a second pair.
 */
using UnityEngine;
using System.Collections;

public class en_showHide : MonoBehaviour {

	public float _waitingTime;

	public GameObject _enShow;
	public GameObject _enHide;

	public bool _hideSelf = false;


	public GameObject _disShow;
	public GameObject _disHide;

	void OnEnable(){
		StartCoroutine ("_IE");
	}

	IEnumerator _IE(){
		yield return new WaitForSeconds (_waitingTime);
		if (_enShow != null) {
			_enShow.SetActive (true);
		}
		if (_enHide != null) {
			_enHide.SetActive (false);
		}
		if (_hideSelf) {
			// Deactivating self also triggers OnDisable, so the _disShow/_disHide pair is applied
			// straight after.
			this.gameObject.SetActive (false);
		}
	}

	void OnDisable(){
		if (_disShow != null) {
			_disShow.SetActive (true);
		}
		if (_disHide != null) {
			_disHide.SetActive (false);
		}
	}

}
