/*
 * On each enable, hides every child of _object, or of this object when _object is unset, then
 * reveals them one by one in child order, _waitingTime seconds apart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//온 오브젝트.SetActive(true)되면 자식 오브젝트 순서대로 나옴
public class showAllChild : MonoBehaviour
{
    public GameObject _object;

    public float _waitingTime;

    public void OnEnable()
    {
        if (_object == null)
        {
            _object = transform.gameObject;
        }

        foreach(Transform child in _object.transform)
        {
            child.gameObject.SetActive(false);
        }

        StartCoroutine("_IE");
    }

    IEnumerator _IE()
    {
        for (int i = 0; i < _object.transform.childCount; i++)
        {
            // The wait comes before each reveal, so with _waitingTime 0.5 and three children they
            // appear at 0.5, 1.0 and 1.5 seconds.
            yield return new WaitForSeconds(_waitingTime);

            _object.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
