/*
 * On each enable, when a GameManager exists, shows a chat-picture popup and disables this object
 * after _waitingTime seconds. The popup comes from UI/chatPic/chatPopup, with the picture prefab
 * named by _picName placed under its first child. It is built and scaled by _scale on the first
 * such enable and reused after that.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class en_showChatPic : MonoBehaviour
{
    public string _picName;

    private GameObject _chatPicbg;
    private GameObject _chatPic;

    public Vector2 _scale = new Vector2(1,1);

    public bool _isPlayerPosition;

    public float _waitingTime;

    private void Start()
    {
        
    }

    private void OnEnable()
    {
        if (GameManager._gameManager != null)
        {
            if(_chatPicbg == null)
            {
                //보여주기
                _chatPicbg = Instantiate(Resources.Load<GameObject>("UI/chatPic/chatPopup"));
                // Because the popup is parented to this object, disabling this object in _IE hides
                // the popup too.
                _chatPicbg.transform.parent = transform;

                if(_isPlayerPosition)
                {
                    _chatPicbg.transform.position = GameManager._player.transform.position;
                }
                else
                {
                    _chatPicbg.transform.position = transform.position;
                }
                

                _chatPic = Instantiate(Resources.Load<GameObject>("UI/chatPic/chatPic" + _picName));
                _chatPic.transform.position = _chatPicbg.transform.position;
                // The picture is moved onto the popup before parenting, so it sits at the popup's
                // position.
                _chatPic.transform.parent = _chatPicbg.transform.GetChild(0);


                _chatPicbg.transform.localScale = new Vector3(_scale.x, _scale.y, _chatPicbg.transform.localScale.z);
            }
            

            _chatPicbg.SetActive(true);

            if (_isPlayerPosition)
            {
                // In player mode each enable moves the popup to the player plus _scale.x to the
                // right and 1 up, replacing the plain player position set on creation; with _scale
                // (2,1) the offset is (2,1,0).
                _chatPicbg.transform.position = GameManager._player.transform.position + new Vector3(_scale.x, 1, 0);
            }

            StartCoroutine("_IE");
        }
    }

    IEnumerator _IE()
    {
        yield return new WaitForSeconds(_waitingTime);

        gameObject.SetActive(false);
    }
}
