/*
 * On each enable, deactivates every direct child of _object, using this object when _object is
 * unset; grandchildren keep their own active state.
 */
using UnityEngine;

public class en_hideAllChild : MonoBehaviour
{
    public GameObject _object;

    void OnEnable()
    {
        if(_object == null)
        {
            _object = gameObject;
        }
        

        foreach(Transform child in _object.transform)
        {
            child.gameObject.SetActive(false);
        }
    }
}
