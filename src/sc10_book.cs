/*
 * Drives a flip-book. Start adds _picGroup.Length - 1 clones of the first sheet to both _pageR and
 * _pageL and stacks them. OnEnable reopens the book at the cover. _void_pageR and _void_pageL come
 * from sc10_bookClick or the horizontal axis. They play the cover or page animation and change the
 * page count and sprites. _IE then locks input and hides _close for one second before re-showing
 * the sheet stacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sc10_book : MonoBehaviour {
	//当前页码
	public int _nowPage;
	public GameObject _bookCover;
	public GameObject _bookPage;
	public GameObject _bookPageRPic;
	public GameObject _pageR;
	public GameObject _pageL;
	public GameObject _pic;
	public Sprite[] _picGroup;
	public GameObject _close;
	bool _canClick;
	// Use this for initialization
	void Start () {
		//遍历右边的纸
		for (int i = 0; i < _picGroup.Length -1; i++) {
			GameObject _object = Instantiate (_pageR.transform.GetChild (0).gameObject);
			_object.transform.parent = _pageR.transform;
			_object.transform.localScale = new Vector3 (1, 1, 1);
			_object.transform.localPosition = new Vector3 (0, 0, 0);
		}
		//添加层级关系
		for (int i = 1; i < _pageR.transform.childCount; i++) {
			// Child i moves by (0, -0.02i, 0.01i); child 3 moves by (0, -0.06, 0.03), so deeper
			// sheets sit lower and further back.
			_pageR.transform.GetChild (i).transform.position += new Vector3 (0, -i * 0.02f, i * 0.01f);
		}
		//遍历左边的纸
		for (int i = 0; i < _picGroup.Length -1; i++) {
			GameObject _object = Instantiate (_pageL.transform.GetChild (0).gameObject);
			_object.transform.parent = _pageL.transform;
			_object.transform.localScale = new Vector3 (1, 1, 1);
			_object.transform.localPosition = new Vector3 (0, 0, 0);
		}
		//添加层级关系
		for (int i = 1; i < _pageL.transform.childCount; i++) {
			_pageL.transform.GetChild (i).transform.position += new Vector3 (0, -i * 0.02f, i * 0.01f);
		}	
	}
	//初始化内容

	void OnEnable(){
		//当前页码
		_nowPage = 0;
		_canClick = true;
		//封面和两页图纸初始化
		_bookCover.GetComponent<Animator> ().Play ("0");
		_bookPage.GetComponent<Animator> ().Play ("0");
		for (int i = 0; i < _pageL.transform.childCount; i++) {
			_pageL.transform.GetChild (i).gameObject.SetActive (false);
		}		 

		for (int i = 0; i < _pageR.transform.childCount; i++) {
			_pageR.transform.GetChild (i).gameObject.SetActive (true);
		}
		//封面的大图改变
		_pic.GetComponent<SpriteRenderer>().sprite = _picGroup[0];
	}
	//右翻下一页
	public void _void_pageR(){
		// _nowPage runs from 0 (closed cover) to _picGroup.Length, and only the first flip plays
		// the cover animation.
		if (_canClick && _nowPage < _picGroup.Length) {
			//所需动画初始化
			if (_nowPage == 0) {
				_bookCover.GetComponent<Animator>().Play ("1");
			} else {
				_bookPage.GetComponent<Animator>().Play ("1");
			}
			//需要隐藏右侧的对象
			if (_nowPage > 0) {
				// Hides the topmost still-active right sheet, scanning from the last child; child
				// 0 is never hidden here.
				for (int i = _pageR.transform.childCount-1; i > 0; i--) {
					if (_pageR.transform.GetChild (i).gameObject.activeInHierarchy) {
						_pageR.transform.GetChild (i).gameObject.SetActive (false);
						break;
					}
				}			
			}
			//改变页码
			_nowPage++;
			//改变图片
			if (_nowPage > 1) {		
				_pic.GetComponent<SpriteRenderer>().sprite = _picGroup[_nowPage -1];
				_bookPageRPic.GetComponent<SpriteRenderer>().sprite = _picGroup[_nowPage -2];
			}
			//设置不可点击
			StartCoroutine ("_IE");
		}
	}
	//左翻下一页
	public void _void_pageL(){
		if (_canClick && _nowPage > 0) {
			//所需动画初始化
			if (_nowPage == 1) {
				_bookCover.GetComponent<Animator>().Play ("2");
			} else {
				_bookPage.GetComponent<Animator>().Play ("2");
			}

			//需要隐藏左侧的对象
			if (_nowPage > 1 ) {				
				_pageL.transform.GetChild (_nowPage - 2).gameObject.SetActive (false);				
			}
			//改变页码
			_nowPage--;
			//改变图片
			if (_nowPage > 0) {	
				_bookPageRPic.GetComponent<SpriteRenderer>().sprite = _picGroup[_nowPage - 1];
			}
			//设置为不可点击
			StartCoroutine ("_IE");
		}
	}
	//协程
	IEnumerator _IE(){
		_close.SetActive (false);
		_canClick = false;
		yield return new WaitForSeconds (1);
		// After the delay, left sheets 0 to _nowPage-2 and right sheets 0 to Length-_nowPage-1 are
		// shown. With 4 pictures at page 2, that is one left sheet and two right sheets.
		if (_nowPage > 0) {			
			_pic.GetComponent<SpriteRenderer> ().sprite = _picGroup [_nowPage - 1];
			for (int i = 0; i < _nowPage - 1; i++) {
				_pageL.transform.GetChild (i).gameObject.SetActive (true);
			}
			for (int i = 0; i < _picGroup.Length -_nowPage; i++) {
				_pageR.transform.GetChild (i).gameObject.SetActive (true);
			}
		}

		_canClick = true;
		_close.SetActive (true);
	}
	void Update(){
		// Holding the stick repeats a flip each time the one-second lock ends.
		if (_canClick) {
			if (Input.GetAxis ("Horizontal") > 0.5f) {
				_void_pageR ();
			} else if (Input.GetAxis ("Horizontal") < -0.5f) {
				_void_pageL ();
			}
		}
	}
}
