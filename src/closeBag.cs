/*
 * Disabling this object also hides the shared bag UI, but only when _disClose is set.
 */
using UnityEngine;

public class closeBag : MonoBehaviour
{
    public bool _disClose;
    private void OnDisable()
    {
        if(_disClose)
        {
            GameManager._UI_bag.SetActive(false);
        }
    }
}
