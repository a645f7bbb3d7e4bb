/*
 * A click flips _book forward if _right is set and backward if _left is set.
 */
using UnityEngine;

public class sc10_bookClick : MonoBehaviour {
	public bool _right;
	public bool _left;
	public GameObject _book;
	void OnMouseDown(){
		if (_right) {
			_book.GetComponent<sc10_book> ()._void_pageR ();
		}
		if (_left) {
			_book.GetComponent<sc10_book> ()._void_pageL ();
		}
	}


}
