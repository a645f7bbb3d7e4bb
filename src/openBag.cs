using UnityEngine;

/// <summary>
/// Counterpart of closeBag: when enabled, hands the item that fits and the object it shows to
/// GameManager and opens the shared bag with its confirm button, so an item can be used.
/// </summary>
public class openBag : MonoBehaviour
{
    public int _useItemsNum;
    public GameObject _useItemsShowObject;

    private void OnEnable()
    {
        GameManager._gameManager.GetComponent<GameManager>()._useItemsNum = _useItemsNum;
        GameManager._gameManager.GetComponent<GameManager>()._useItemsShowObject = _useItemsShowObject;
        GameManager._UI_bag.SetActive(true);
        GameManager._UI_bag.transform.Find("confirm").gameObject.SetActive(true);
    }
}
