/*
 * Lets a joystick-1 button set _object active or inactive. _handleName A, B, X, Y, LB or RB
 * selects buttons 0 to 5, and a press sets _object to _showOrHide. The action is refused while
 * GameManager reports the bag or the menu open, for whichever of _whenBagOpenCant and
 * _whenMenuOpenCant is set. With _whenBagOpenCant on, this object's own sprite is also hidden
 * every frame while the bag is open.
 */
using UnityEngine;

public class handle_showHide : MonoBehaviour
{
    public string _handleName = "";

    public bool _showOrHide = true;

    public GameObject _object;

    public bool _whenBagOpenCant;

    public bool _whenMenuOpenCant;

    void _showHide()
    {
        // Each enabled condition can veto on its own; the action runs only when none of them
        // blocks it.
        bool _yn = true;

        if(_whenBagOpenCant)
        {
            if(GameManager._gameManager.GetComponent<GameManager>()._bagOpen)
            {
                _yn = false;
            }
        }

        if (_whenMenuOpenCant)
        {
            if (GameManager._gameManager.GetComponent<GameManager>()._menuOpen)
            {
                _yn = false;
            }
        }

        if(_yn)
        {
            _object.SetActive(_showOrHide);
        }
    }

    void Update()
    {
        // Any other name, including the empty default, matches no button, so _showHide never runs
        // from input.
        if(_handleName == "A")
        {
            if(Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                _showHide();
            }
        }
        else if (_handleName == "B")
        {
            if (Input.GetKeyDown(KeyCode.Joystick1Button1))
            {
                _showHide();
            }
        }
        else if (_handleName == "X")
        {
            if (Input.GetKeyDown(KeyCode.Joystick1Button2))
            {
                _showHide();
            }
        }
        else if (_handleName == "Y")
        {
            if (Input.GetKeyDown(KeyCode.Joystick1Button3))
            {
                _showHide();
            }
        }
        else if (_handleName == "LB")
        {
            if (Input.GetKeyDown(KeyCode.Joystick1Button4))
            {
                _showHide();
            }
        }
        else if (_handleName == "RB")
        {
            if (Input.GetKeyDown(KeyCode.Joystick1Button5))
            {
                _showHide();
            }
        }

        if(_whenBagOpenCant)
        {
            if (GameManager._gameManager.GetComponent<GameManager>()._bagOpen)
            {
                // This needs a SpriteRenderer on this object; the sprite follows _bagOpen every
                // frame, whether or not a button was pressed.
                GetComponent<SpriteRenderer>().enabled = false;
            }
            else
            {
                GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }
}
