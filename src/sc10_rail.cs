/*
 * Each enable advances save slot 20 plus the parent's numeric name cyclically through 0..3. A
 * parent named "2" cycles _save_scene[22].
 */
using UnityEngine;

public class sc10_rail : MonoBehaviour {
	//脚本对应要存储的值的位置
	public int _num;
	// Use this for initialization
	void OnEnable () {
		_num = int.Parse (transform.parent.name);

		if (GameManager._gameManager.GetComponent<GameManager> ()._save_scene [20 + _num] < 3) {
			GameManager._gameManager.GetComponent<GameManager> ()._save_scene [20 + _num] += 1;
		} else {
			GameManager._gameManager.GetComponent<GameManager> ()._save_scene [20 + _num] = 0;
		}
	}
}
