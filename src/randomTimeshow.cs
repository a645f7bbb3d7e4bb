/*
 * While enabled, waits a random time between _randomTime.x and _randomTime.y seconds and then
 * activates _object, over and over, until the coroutine stops, for example on disable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class randomTimeshow : MonoBehaviour
{
    public GameObject _object;
    public Vector2 _randomTime;
    private void OnEnable()
    {
        StartCoroutine("_IE");

    }

    IEnumerator _IE()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(_randomTime.x, _randomTime.y));

            _object.SetActive(true);
        }
    }
}
