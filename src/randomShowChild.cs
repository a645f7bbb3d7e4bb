/*
 * On each enable, deactivates every child of _object, or of this object when _object is unset,
 * then activates one child picked at random.
 */
using UnityEngine;

public class randomShowChild : MonoBehaviour
{
    public GameObject _object;

    public void OnEnable()
    {
        if(_object == null)
        {
            _object = transform.gameObject;
        }

        //끄기
        foreach (Transform child in _object.transform)
        {
            child.gameObject.SetActive(false);
        }

        //랜덤으로 하나만 보여주기
        int _random = 0;
        // The int overload excludes the upper bound, so with 3 children the index is 0, 1 or 2;
        // GetChild needs at least one child.
        _random = Random.Range(0, _object.transform.childCount);
        
        _object.transform.GetChild(_random).gameObject.SetActive(true);
    }
}
