/*
 * Shows or hides _object according to one saved value. The entry at index _number of GameManager's
 * _save_items or _save_scene, chosen by _load, is compared with _value as equal, greater or less.
 * On a match _object is set active to _showOrHide. Otherwise it is set to the opposite only when
 * _ifFalseHideOrShow is on, and left untouched when that is off. The check runs once on each
 * enable and, with _update on, again every _updateTime seconds from the _IE coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class en_GmShowObject : MonoBehaviour
{
    public GameObject _object;

    public bool _ifFalseHideOrShow;

    public enum option2
    {
        items,
        scene
    }
    public option2 _load;

    public int _number;

    public enum option3
    {
        equal,
        greater,
        less
    }
    public option3 _equalGreaterLess;

    public int _value;

    public bool _showOrHide = true;

    public bool _update;

    public float _updateTime = 0.5f;

    void OnEnable()
    {
        // Without a GameManager no check runs, on enable or in the polling loop below, though
        // the loop still starts.
        if(GameManager._gameManager != null)
        {
            _v_show();
        }

        if(_update)
        {
            print("updateGMshow");

            // Any loop of that name is stopped before a new one starts, so one polling loop runs
            // per component.
            StopCoroutine("_IE");

            StartCoroutine("_IE");
         }
    }

    void _v_show()
    {
        int _loadValue = 0;

        bool _yn = false;

        // The enum is matched by its name, and _number must be a valid index into the chosen save
        // array.
        if(_load.ToString() == "items")
        {
            _loadValue = GameManager._gameManager.GetComponent<GameManager>()._save_items[_number];
        }
        else if(_load.ToString() == "scene")
        {
            _loadValue = GameManager._gameManager.GetComponent<GameManager>()._save_scene[_number];
        }

        if(_equalGreaterLess.ToString() == "equal")
        {
            if(_loadValue == _value)
            {
                _yn = true;
            }
        }
        else if(_equalGreaterLess.ToString() == "greater")
        {
            if (_loadValue > _value)
            {
                _yn = true;
            }
        }
        else if(_equalGreaterLess.ToString() == "less")
        {
            if (_loadValue < _value)
            {
                _yn = true;
            }
        }

        // Example: _load items, _number 3, greater, _value 0. With _save_items[3] at 1 the test 1
        // > 0 holds and _object gets _showOrHide; with 0 it fails.
        if(_yn)
        {
            _object.SetActive(_showOrHide);
        }
        else
        {
            if (_ifFalseHideOrShow)
            {
                _object.SetActive(!_showOrHide);
            }
        }
    }

    IEnumerator _IE()
    {
        while(true)
        {
            // The first poll comes one full _updateTime after enable, since OnEnable has already
            // run one check.
            yield return new WaitForSeconds(_updateTime);

            if(GameManager._gameManager != null)
            {
                _v_show();
            }
        }
    }
}
