/*
 * Runs a timed swap on each enable: after _waitingTime seconds it activates _enShow, deactivates
 * _enHide and, with _hideSelf set, disables this object. Each disable activates _disShow and
 * deactivates _disHide, and unset slots are skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//한 화면에 오브젝트를 순차적으로 뜨게하기  
public class showHide : MonoBehaviour
{
    public float _waitingTime;

    public GameObject _enShow;

    public GameObject _enHide;

    public GameObject _disShow;

    public GameObject _disHide;

    public bool _hideSelf;



    void OnEnable()
    {
        StartCoroutine("_IE");
    }

    IEnumerator _IE()
    {
        yield return new WaitForSeconds(_waitingTime);

        if(_enShow != null)
        {
            _enShow.SetActive(true);
        }

        if (_enHide != null)
        {
            _enHide.SetActive(false);
        }

        if(_hideSelf)
        {
            // Disabling itself triggers OnDisable at once, so the _disShow and _disHide swap
            // follows right after the timed one.
            gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        if (_disShow != null)
        {
            _disShow.SetActive(true);
        }

        if (_disHide != null)
        {
            _disHide.SetActive(false);
        }
    }
}
