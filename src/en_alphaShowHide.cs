/*
 * Fades the alpha of every SpriteRenderer, Image and Text on _gameObject and all its descendants,
 * keeping their RGB. Each enable stops running coroutines and restarts _IE_showAndHide. That
 * coroutine optionally fades in from _mini toward _max, waits _showWaiting, then optionally fades
 * out from _max toward _mini and waits _hideWaiting. After that it may deactivate _gameObject, and
 * it starts itself again when _loop is on. Each fade step changes alpha by _speed and waits 0.03
 * seconds; OnDisable stops all coroutines, so a fade ends wherever it was.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class en_alphaShowHide : MonoBehaviour
{
    public GameObject _gameObject;

    public float _waitingTime;

    public bool _show;
    public bool _hide;
    public bool _showAndHide;

    public bool _loop;

    public float _showWaiting;
    public float _hideWaiting;

    /// <summary>
    /// _mini is the lowest alpha a fade-out applies and the start value of a fade-in; _max is the
    /// highest value a fade-in applies.
    /// </summary>
    public float _mini;

    /// <summary>
    /// Example: with _mini 0, _max 1 and _speed 0.1, a fade takes about ten steps, roughly 0.3
    /// seconds plus _waitingTime.
    /// </summary>
    public float _speed = 0.1f;

    public float _max = 1;

    public bool _hideGameObject;

    float _alpha;

    void OnEnable()
    {
        if(_gameObject == null)
        {
            // With no target set, the fade acts on this object itself.
            _gameObject = gameObject;
        }

        StopAllCoroutines();
        StartCoroutine("_IE_showAndHide");
    }

    IEnumerator _IE_hide()
    {
        // _IE_hide starts fully opaque and, unlike the show-and-hide path, treats a _mini of 0 as
        // no lower bound.
        _alpha = 1;

        _ChangeAlpha(_gameObject.transform);

        yield return new WaitForSeconds(_waitingTime);

        while (_alpha > 0)
        {
            _alpha -= _speed;

            if(_mini != 0)
            {
                if(_alpha < _mini)
                {
                    break;
                }
            }

            _ChangeAlpha(_gameObject.transform);

            yield return new WaitForSeconds(0.03f);
        }

        if(_hideGameObject)
        {
            _gameObject.SetActive(false);
        }
    }

    IEnumerator _IE_showAndHide()
    {
        if(_show)
        {
            _alpha = _mini;

            _ChangeAlpha(_gameObject.transform);

            yield return new WaitForSeconds(_waitingTime);

            while (_alpha < 1)
            {
                _alpha += _speed;

                // A value past _max is never applied, because the loop breaks before _ChangeAlpha;
                // the loop also ends at 1 whatever _max is.
                if(_alpha > _max)
                {
                    break;
                }

                _ChangeAlpha(_gameObject.transform);

                yield return new WaitForSeconds(0.03f);
            }
        }

        yield return new WaitForSeconds(_showWaiting);

        if(_hide)
        {
            _alpha = _max;

            _ChangeAlpha(_gameObject.transform);

            yield return new WaitForSeconds(_waitingTime);

            while (_alpha > 0)
            {
                _alpha -= _speed;

                // Likewise a value below _mini is never applied, so the fade-out stops at the last
                // step not below it.
                if(_alpha < _mini)
                {
                    break;
                }
                
                _ChangeAlpha(_gameObject.transform);

                yield return new WaitForSeconds(0.03f);
            }
        }

        yield return new WaitForSeconds(_hideWaiting);

        if(_hideGameObject)
        {
            _gameObject.SetActive(false);
        }

        if(_loop)
        {
            // The new run starts before this one ends and repeats the whole sequence, including
            // both waits.
            StartCoroutine("_IE_showAndHide");
        }
    }

    void _ChangeAlpha(Transform _ob)
    {
        if(_ob.GetComponent<SpriteRenderer>() != null)
        {
            _ob.GetComponent<SpriteRenderer>().color = new Color(_ob.GetComponent<SpriteRenderer>().color.r,_ob.GetComponent<SpriteRenderer>().color.g,_ob.GetComponent<SpriteRenderer>().color.b, _alpha);
        }

        if(_ob.GetComponent<Image>() != null)
        {
            _ob.GetComponent<Image>().color = new Color(_ob.GetComponent<Image>().color.r,_ob.GetComponent<Image>().color.g,_ob.GetComponent<Image>().color.b, _alpha);
        }

        if(_ob.GetComponent<Text>() != null)
        {
            _ob.GetComponent<Text>().color = new Color(_ob.GetComponent<Text>().color.r, _ob.GetComponent<Text>().color.g, _ob.GetComponent<Text>().color.b, _alpha);
        }

        // Each child is set here and again as _ob in the recursive call, which also reaches its
        // children, so the whole subtree gets the same alpha.
        foreach(Transform child in _ob)
        {
            if (child.GetComponent<SpriteRenderer>() != null)
            {
                child.GetComponent<SpriteRenderer>().color = new Color(child.GetComponent<SpriteRenderer>().color.r, child.GetComponent<SpriteRenderer>().color.g, child.GetComponent<SpriteRenderer>().color.b, _alpha);
            }

            if (child.GetComponent<Image>() != null)
            {
                child.GetComponent<Image>().color = new Color(child.GetComponent<Image>().color.r, child.GetComponent<Image>().color.g, child.GetComponent<Image>().color.b, _alpha);
            }
            if (child.GetComponent<Text>() != null)
            {
                child.GetComponent<Text>().color = new Color(child.GetComponent<Text>().color.r, child.GetComponent<Text>().color.g, child.GetComponent<Text>().color.b, _alpha);
            }

            if (_ob.transform.childCount > 0)
            {
                _ChangeAlpha(child);
            }
        }
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }
}
