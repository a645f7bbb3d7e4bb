/*
 * Fills GameManager's shared popup with a message and then disables this object one second later.
 * On enable it restarts the popup, takes the _array_popup text whose first column equals _num, and
 * sizes the popup's first child to fit that text.
 */
using UnityEngine;
using UnityEngine.UI;

public class showPopupMessage : MonoBehaviour
{
    string _text;

    public string _num;
    public string _nums;

    private void OnEnable()
    {
        // Turning the popup off and on again reruns its own enable handlers, even when it is
        // already showing.
        GameManager._UI_popupMessage.SetActive(false);
        GameManager._UI_popupMessage.SetActive(true);


        for (int i = 0; i < GameManager._gameManager.GetComponent<GameManager>()._array_popup.Length; i++)
        {
            // Each matching row overwrites _text, so the last match wins.
            if (GameManager._gameManager.GetComponent<GameManager>()._array_popup[i][0] == _num)
            {
                _text = GameManager._gameManager.GetComponent<GameManager>()._array_popup[i][1];
            }
        }
        

        GameManager._UI_popupMessage.transform.Find("Text").GetComponent<Text>().text = _text;
        // The width is 30 per character at a height of 67, so a 10-character message gets 300 by
        // 67.
        GameManager._UI_popupMessage.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(_text.Length * 30, 67);

        Invoke("_v", 1);
    }

    void _v()
    {
        gameObject.SetActive(false);
    }
}
