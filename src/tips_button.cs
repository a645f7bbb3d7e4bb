/*
 * Holds scene-transition settings for a tip button. It has no behaviour.
 */
using UnityEngine;

public class tips_button : MonoBehaviour {
	public bool _nextScene;
	public bool _clickToNextScene;
	public string _clickToNextSceneName;
	void Start () {
		
	}
}
