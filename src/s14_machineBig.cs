/*
 * Runs a six-knob puzzle in which each knob value cycles 0 to 3 and sets its child's rotation in
 * -90° steps. Knobs turn through s14_machineBigClick mouse clicks. When _controlType is 1, they
 * can also turn through an arrow moved with the axes and joystick button 0. Every input starts a
 * 0.2 s lockout that plays the audio source. A matching pattern hides _close and shows
 * _successShowObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class s14_machineBig : MonoBehaviour {
	public int[] _knob;
	public int _nowChooseKnob;
	public GameObject _successShowObject;
	GameObject _object_chooseArrow;
	GameObject _object_knob;
	GameObject _close;
	bool _canClick;
	// Use this for initialization
	void Start () {
		_object_chooseArrow = transform.Find ("chooseArrow").gameObject;
		_object_knob = transform.Find ("knob").gameObject;
		_close = transform.Find ("close").gameObject;
	}

	void OnEnable(){
		_canClick = true;
	}
	
	public void _mouseDown(int _num){
		if (_canClick) {
			// Values wrap from 3 back to 0, which maps to 0°.
			if (_knob [_num] < 3) {
				_knob [_num] += 1;
			} else {
				_knob [_num] = 0;
			}
			StartCoroutine ("_IE_canClick");
			// Every knob's child is re-rotated from _knob, not just the changed one.
			for (int i = 0; i < _knob.Length; i++) {
				if (_knob [i] == 0) {
					_object_knob.transform.GetChild (i).transform.rotation = Quaternion.Euler (0f, 0f, 0f);
				} else if (_knob [i] == 1) {
					_object_knob.transform.GetChild (i).transform.rotation = Quaternion.Euler (0f, 0f, -90f);
				} else if (_knob [i] == 2) {
					_object_knob.transform.GetChild (i).transform.rotation = Quaternion.Euler (0f, 0f, -180f);
				} else if (_knob [i] == 3) {
					_object_knob.transform.GetChild (i).transform.rotation = Quaternion.Euler (0f, 0f, -270f);
				}
			}
		}
	}

	IEnumerator _IE_canClick(){
		_canClick = false;
		GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.2f);
		_canClick = true;
	}
	// Update is called once per frame
	void Update () {
		if (GameManager._gameManager.GetComponent<GameManager> ()._controlType == 1) {
			if (_canClick) {
				if (Input.GetAxis ("Horizontal") > 0.5f) {
					if (_nowChooseKnob < 5) {
						_nowChooseKnob += 1;
					} else {
						_nowChooseKnob = 0;
					}
					StartCoroutine ("_IE_canClick");
				} else if (Input.GetAxis ("Horizontal") < -0.5f) {
					if (_nowChooseKnob > 0) {
						_nowChooseKnob -= 1;
					} else {
						_nowChooseKnob = 5;
					}
					StartCoroutine ("_IE_canClick");
				}

				// Down adds 2 only from 0–3 and up subtracts 2 only from 2–5, so the selection
				// stays within 0..5. From 4, down does nothing.
				if (Input.GetAxis ("Vertical") < -0.5f) {
					if (_nowChooseKnob < 4) {
						_nowChooseKnob += 2;
						StartCoroutine ("_IE_canClick");
					}
				} else if (Input.GetAxis ("Vertical") > 0.5f) {
					if (_nowChooseKnob > 1) {
						_nowChooseKnob -= 2;
						StartCoroutine ("_IE_canClick");
					}
				} 

				if (Input.GetKeyDown (KeyCode.Joystick1Button0)) {
					_mouseDown (_nowChooseKnob);
				}
			}

			Vector3 _addPos = _object_knob.transform.GetChild (_nowChooseKnob).transform.position;
			_object_chooseArrow.SetActive (true);
			_object_chooseArrow.transform.position = new Vector3 (_addPos.x, _addPos.y + 0.8f, _object_chooseArrow.transform.position.z);
		} else {
			_object_chooseArrow.SetActive (false);
		}

		// This is checked every frame. Once solved, _canClick is forced false each frame, so the
		// lockout coroutine's reset can't reopen input.
		if (_knob [0] == 3 && _knob [1] == 2 && _knob [2] == 1 && _knob [3] == 0 && _knob [4] == 3 && _knob [5] == 1) {
			_canClick = false;
			_close.SetActive (false);
			_successShowObject.SetActive (true);
		}
	}
}
