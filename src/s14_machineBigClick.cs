/*
 * Forwards a mouse click to the s14_machineBig on its grandparent, passing this object's numeric
 * name as the knob index.
 */
using UnityEngine;

public class s14_machineBigClick : MonoBehaviour {
	int _num;
	GameObject _manager;
	void OnEnable(){
		_num = int.Parse (gameObject.name);
		_manager = transform.parent.parent.gameObject;
	}

	void OnMouseDown(){
		_mouseDown ();
	}

	public void _mouseDown(){
		_manager.GetComponent<s14_machineBig> ()._mouseDown (_num);
	}
}
