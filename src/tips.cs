/*
 * Handles clickable hint objects. Each active tip registers itself once in GameManager._tipsList
 * 0.1 s after being enabled. Clicking a tip marks it as GameManager._chooseTips, which UI_bag
 * checks when an item is used, shows its _showObject, and deactivates and clears every registered
 * tip. Clicks count only while the player can move, unless _pCantMoveCanClick is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class tips : MonoBehaviour
{
    public GameObject _showObject;
    public GameObject _showObject2;
    public bool _pCantMoveCanClick;

    void Start()
    {
        // z = −2 draws the tip in front of objects at greater depth.
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -2);
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // On iPhone and Android the tip is enlarged to 1.5× for touch.
            this.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }
    }

    void OnEnable()
    {
        // Registration is delayed 0.1 s after enabling.
        Invoke("_v_isTips", 0.1f);
    }

    void _v_isTips()
    {
        bool _isTips = true;
        // The scan skips adding an object that is already listed.
        for (int i = 0; i < GameManager._gameManager.GetComponent<GameManager>()._tipsList.Count; i++)
        {
            if (GameManager._gameManager.GetComponent<GameManager>()._tipsList[i] == this.gameObject)
            {
                _isTips = false;
            }
        }
        if (_isTips)
        {
            GameManager._gameManager.GetComponent<GameManager>()._tipsList.Add(this.gameObject);
        }
    }

    void OnMouseDown()
    {
        _click();
    }

    public void _click()
    {
        if (GameManager._gameManager.GetComponent<GameManager>()._playerCanMove())
        {
            GameManager._gameManager.GetComponent<GameManager>()._chooseTips = this.gameObject;
            if (_showObject != null)
            {
                _showObject.SetActive(true);
            }
            if (_showObject2 != null)
            {
                print("_showObject2");
            }
            // This loop deactivates this tip too, so its OnDisable runs.
            for (int i = 0; i < GameManager._gameManager.GetComponent<GameManager>()._tipsList.Count; i++)
            {
                GameManager._gameManager.GetComponent<GameManager>()._tipsList[i].SetActive(false);
            }
            GameManager._gameManager.GetComponent<GameManager>()._tipsList.Clear();
        }
        else
        {
            if (_pCantMoveCanClick)
            {
                GameManager._gameManager.GetComponent<GameManager>()._chooseTips = this.gameObject;
                if (_showObject != null)
                {
                    _showObject.SetActive(true);
                }
                for (int i = 0; i < GameManager._gameManager.GetComponent<GameManager>()._tipsList.Count; i++)
                {
                    GameManager._gameManager.GetComponent<GameManager>()._tipsList[i].SetActive(false);
                }
                GameManager._gameManager.GetComponent<GameManager>()._tipsList.Clear();
            }
        }
    }

    void OnDisable()
    {
        // Deactivation hides a nested descendant four levels deep, so it starts hidden when the
        // tip is shown again.
        transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
    }
}
