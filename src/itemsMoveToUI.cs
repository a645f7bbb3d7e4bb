/*
 * Flies a collected item into the bag icon and records it. OnEnable moves _object's sprites to the
 * UI sorting layer, gives it a gravity-free Rigidbody2D if it has none and plays the getItems
 * sound. It then starts two coroutines: _IE2 grows the item's scale up to 1, while _IE steers it
 * toward GameManager._icon_bag by setting its velocity every 0.1 seconds. When the item is within
 * 0.5 units, _IE stops and hides it, shows _whenOverShowObject, sets _save_items[_itemsNum] to 1
 * and disables this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class itemsMoveToUI : MonoBehaviour
{
    public GameObject _object;

    public GameObject _whenOverShowObject;

    public int _itemsNum;

    private void OnEnable()
    {
        _changeLayer(_object.transform);


        if (_object.GetComponent<Rigidbody2D>() == null)
        {
            _object.AddComponent<Rigidbody2D>();
            // Gravity is zeroed only for a body added here; an existing Rigidbody2D keeps its own
            // gravity.
            _object.GetComponent<Rigidbody2D>().gravityScale = 0;
        }

        //가방에 아이템 들어가는 소리
        GameManager._UI_sound.transform.Find("getItems").GetComponent<AudioSource>().Play();


        StartCoroutine("_IE");
        StartCoroutine("_IE2");
    }

    IEnumerator _IE2()
    {
        // Example: from scale 0.5 the steps give 0.65, 0.845 and 1.0985, and then the loop ends.
        while (_object.transform.localScale.x < 1)
        {
            yield return new WaitForSeconds(0.03f);
            
            if(_object.transform.localScale.x < 1)
            {
                _object.transform.localScale *= 1.3f;
            }
        }
    }

    IEnumerator _IE()
    {
        float _push = 30;

        while (((Vector2)GameManager._icon_bag.transform.position - (Vector2)_object.transform.position).magnitude > 0.5f)
        {
            yield return new WaitForSeconds(0.1f);

            // Every tick pulls the scale toward the range 1 to 1.2: below 1 it grows by 1.2, and
            // above 1.2 it shrinks by 0.8.
            if (_object.transform.localScale.x < 1)
            {
                _object.transform.localScale *= 1.2f;
            }
            else if(_object.transform.localScale.x > 1.2f)
            {
                _object.transform.localScale *= 0.8f;
            }

            // The sideways push halves before it is used, so the extra x velocity is 15, 7.5, 3.75
            // and so on; it fades but never reaches 0.
            if (_push > 0)
            {
                _push *= 0.5f;
            }

            // The speed is 150 units per second, updated every 0.1 s, but never more than ten times
            // the distance left, so a step ends at the icon instead of passing it.
            Vector3 _toIcon = GameManager._icon_bag.transform.position - _object.transform.position;
            Vector2 _velocity = _toIcon.normalized * Mathf.Min(150f, _toIcon.magnitude * 10f);

            _object.GetComponent<Rigidbody2D>().velocity = new Vector2(_velocity.x + _push, _velocity.y);
        }

        _object.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        _object.SetActive(false);

        if(_whenOverShowObject != null)
        {
            _whenOverShowObject.SetActive(true);
        }

        GameManager._gameManager.GetComponent<GameManager>()._save_items[_itemsNum] = 1;

        // Disabling this object also ends any of its coroutines still running, such as _IE2.
        gameObject.SetActive(false);
    }

    void _changeLayer(Transform _object)
    {
        if (_object.GetComponent<SpriteRenderer>() != null)
        {
            _object.GetComponent<SpriteRenderer>().sortingLayerName = "UI";
        }

        foreach (Transform child in _object)
        {
            if (child.GetComponent<SpriteRenderer>() != null)
            {
                child.GetComponent<SpriteRenderer>().sortingLayerName = "UI";
            }

            // The recursive call sets each child again and reaches its children, so every
            // descendant sprite moves to the UI layer.
            if (_object.transform.childCount > 0)
            {
                _changeLayer(child);
            }
        }
    }
}
