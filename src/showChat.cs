/*
 * Shows a speech bubble with the text chosen by _num and closes it on a click. Start runs only
 * when a GameManager exists: it instantiates the UI/chat prefab under this object, finds its Text
 * and bg children and places it. It also takes the text from the _array_chat row whose first
 * column equals _num. Each OnEnable places the bubble again, replays its animation, schedules
 * _showText a moment later and blocks closing for one second. _showText splits the text into up to
 * five lines by _language and sizes the background to match. Update disables this object on a
 * click once closing is allowed.
 */
using UnityEngine;

public class showChat : MonoBehaviour
{
    public int _chatNum;
    public string _num;

    public GameObject _position;
    public bool _onPlayer;

    /// <summary>
    /// This stays false for one second after each enable, so a press or a held mouse button during
    /// that time does not close the bubble.
    /// </summary>
    private bool _canClose;

    GameObject _chatPrefab;
    GameObject _textObject;
    GameObject _textBg;

    public bool _clickClose = true;

    /// <summary>
    /// Characters per line: 15 for language 0 and 32 for language 1.
    /// </summary>
    int _1lineTextNum;

    string _text = "";

    TextAsset _TextAsset;

    void Start()
    {
        // The bubble is built only when a GameManager exists; otherwise _chatPrefab stays null and
        // OnEnable skips positioning and _showText the text.
        if(GameManager._gameManager != null)
        {
            _chatPrefab = Instantiate(Resources.Load<GameObject>("UI/chat"));
            _chatPrefab.transform.parent = transform;
            _chatPrefab.transform.position = transform.position;

            _textObject = _chatPrefab.transform.GetChild(0).Find("Text").gameObject;
            _textBg = _chatPrefab.transform.GetChild(0).Find("bg").gameObject;


            if (_position != null)
            {
                _chatPrefab.transform.position = _position.transform.position;
            }

            if (_onPlayer)
            {
                // This is applied after _position, so _onPlayer wins when both are set; the player
                // needs an other/chatPosition child.
                _chatPrefab.transform.position = GameManager._player.transform.Find("other").Find("chatPosition").position;
            }


            for(int i = 0; i < GameManager._gameManager.GetComponent<GameManager>()._array_chat.Length; i++)
            {
                // Each matching row overwrites _text, so the last match wins; with no match _text
                // stays empty.
                if(GameManager._gameManager.GetComponent<GameManager>()._array_chat[i][0] == _num)
                {
                    _text = GameManager._gameManager.GetComponent<GameManager>()._array_chat[i][1];
                }
            }
        }
    }

    private void OnEnable()
    {
        if(_chatPrefab != null)
        {
            if (_position != null)
            {
                _chatPrefab.transform.position = _position.transform.position;
            }

            if (_onPlayer)
            {
                _chatPrefab.transform.position = GameManager._player.transform.Find("other").Find("chatPosition").position;
            }

            _chatPrefab.GetComponent<Animator>().Play("0");
        }

        // On the first enable Start has not run yet, since Unity calls OnEnable before Start, so
        // the bubble does not exist; the short delay lets Start build it and load _text before
        // _showText reads them.
        Invoke("_showText", 0.01f);


        _canClose = false;
        Invoke("_v_canClose", 1);
    }

    void _v_canClose()
    {
        _canClose = true;
    }

    void _showText()
    {
        // No bubble means Start ran without a GameManager, so there is nothing to fill.
        if(_chatPrefab == null)
        {
            return;
        }

        int _language = GameManager._gameManager.GetComponent<GameManager>()._language;

        string _string = "";
        string _string2 = "";
        string _string3 = "";
        string _string4 = "";
        string _string5 = "";

        // Language 0 cuts the text every 15 characters regardless of spaces, up to four full lines
        // plus a fifth that holds all the rest. Example: 40 characters give lines of 15, 15 and 10
        // and a background 1.2 high.
        if (_language == 0)
        {
            _1lineTextNum = 15;

            if (_text.Length <= _1lineTextNum)
            {
                _textObject.GetComponent<TextMesh>().text = _text;
                // The background width is always 4; its height grows with the line count: 0.65,
                // 0.9, 1.2, 1.45 and 1.7 for one to five lines.
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 0.65f);
            }
            else if (_text.Length <= _1lineTextNum * 2)
            {
                _string = _text.Substring(0, _1lineTextNum);
                _string2 = _text.Substring(_1lineTextNum, _text.Length - _1lineTextNum);

                _textObject.GetComponent<TextMesh>().text = _string + "\n" + _string2;

                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 0.9f);
            }
            else if (_text.Length <= _1lineTextNum * 3)
            {
                _string = _text.Substring(0, _1lineTextNum);
                _string2 = _text.Substring(_1lineTextNum, _1lineTextNum);
                _string3 = _text.Substring(_1lineTextNum * 2, _text.Length - _1lineTextNum * 2);

                _textObject.GetComponent<TextMesh>().text = _string + "\n" + _string2 + "\n" + _string3;
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.2f);
            }
            else if (_text.Length <= _1lineTextNum * 4)
            {
                _string = _text.Substring(0, _1lineTextNum);
                _string2 = _text.Substring(_1lineTextNum, _1lineTextNum);
                _string3 = _text.Substring(_1lineTextNum * 2, _1lineTextNum);
                _string4 = _text.Substring(_1lineTextNum * 3, _text.Length - _1lineTextNum * 3);

                _textObject.GetComponent<TextMesh>().text = _string + "\n" + _string2 + "\n" + _string3 + "\n" + _string4;

                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.45f);
            }
            else
            {
                _string = _text.Substring(0, _1lineTextNum);
                _string2 = _text.Substring(_1lineTextNum, _1lineTextNum);
                _string3 = _text.Substring(_1lineTextNum * 2, _1lineTextNum);
                _string4 = _text.Substring(_1lineTextNum * 3, _1lineTextNum);
                _string5 = _text.Substring(_1lineTextNum * 4, _text.Length - _1lineTextNum * 4);

                _textObject.GetComponent<TextMesh>().text = _string + "\n" + _string2 + "\n" + _string3 + "\n" + _string4 + "\n" + _string5;

                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.7f);
            }
        }
        else if(_language == 1)
        {
            // Language 1 wraps at spaces: each line ends at the last space within 32 characters of
            // its start, with the space kept at the line's end, and the fifth line takes whatever
            // remains.
            _1lineTextNum = 32;

            string _enter1 = "";
            string _enter2 = "";
            string _enter3 = "";
            string _enter4 = "";

            // Each pass overwrites the lines from scratch, so the last pass, with i = _text.Length
            // - 1, sets them, except that a line whose backward search finds no space keeps its
            // earlier value.
            for (int i = 0; i < _text.Length; i++)
            {
                // Example: 50 characters with a space at index 27. On the last pass i = 49 exceeds
                // 32, so the search stops at j = 28 and line one is the first 28 characters. 49 is
                // not above 28 + 32, so line two is the other 22 characters and the rest stay
                // empty, giving two lines and a height of 0.9.
                if (i > _1lineTextNum)
                {
                    for (int j = _1lineTextNum; j > 0; j--)
                    {
                        if (_text.Substring(j - 1, 1) == " ")
                        {
                            _string = _text.Substring(0, j);
                            break;
                        }
                    }
                }
                else
                {
                    _string = _text.Substring(0, _text.Length);
                }


                if (i > _string.Length + _1lineTextNum)
                {
                    for (int j = _string.Length + _1lineTextNum; j > 0; j--)
                    {
                        if (_text.Substring(j - 1, 1) == " ")
                        {
                            _string2 = _text.Substring(_string.Length, j - _string.Length);
                            break;
                        }
                    }
                }
                else
                {
                    if (_text.Length > _string.Length)
                    {
                        print(_string.Length);

                        _string2 = _text.Substring(_string.Length, _text.Length - _string.Length);
                    }
                }



                if (i > _string.Length + _string2.Length + _1lineTextNum)
                {
                    for (int j = _string.Length + _string2.Length + _1lineTextNum; j > 0; j--)
                    {
                        if (_text.Substring(j - 1, 1) == " ")
                        {
                            _string3 = _text.Substring(_string.Length + _string2.Length, j - _string.Length - _string2.Length);
                            break;
                        }
                    }
                }
                else
                {
                    if (_text.Length > _string.Length + _string2.Length)
                    {
                        _string3 = _text.Substring(_string.Length + _string2.Length, _text.Length - _string.Length - _string2.Length);
                    }
                }



                if (i > _string.Length + _string2.Length + _string3.Length + _1lineTextNum)
                {
                    for (int j = _string.Length + _string2.Length + _string3.Length + _1lineTextNum; j > 0; j--)
                    {
                        if (_text.Substring(j - 1, 1) == " ")
                        {
                            _string4 = _text.Substring(_string.Length + _string2.Length + _string3.Length, j - _string.Length - _string2.Length - _string3.Length);
                            break;
                        }
                    }
                }
                else
                {
                    _string4 = _text.Substring(_string.Length + _string2.Length + _string3.Length, _text.Length - _string.Length - _string2.Length - _string3.Length);
                }



                // The fifth line takes everything left after line four, with no width limit.
                if (i > _string.Length + _string2.Length + _string3.Length + _string4.Length)
                {
                    _string5 = _text.Substring(_string.Length + _string2.Length + _string3.Length + _string4.Length, _text.Length - _string.Length - _string2.Length - _string3.Length - _string4.Length);
                }
            }


            // Each later check overwrites the size, so the height follows the last non-empty line,
            // and a newline goes before each line after the first.
            if (_text.Length <= _1lineTextNum)
            {
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 0.65f);
            }

            if (_string2.Length > 0)
            {
                _enter1 = "\n";
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 0.9f);
            }

            if (_string3.Length > 0)
            {
                _enter2 = "\n";
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.2f);
            }
            if (_string4.Length > 0)
            {
                _enter3 = "\n";
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.45f);
            }
            if (_string5.Length > 0)
            {
                _enter4 = "\n";
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.7f);
            }

            _textObject.GetComponent<TextMesh>().text = _string + _enter1 + _string2 + _enter2 + _string3 + _enter3 + _string4 + _enter4 + _string5;
            
        }
    }

    void Update()
    {
        if(_canClose && _clickClose)
        {
            // GetMouseButton is true for as long as the left button is held, not only on the press
            // frame; disabling this object also hides the bubble, which is its child.
            if(Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetMouseButton(0))
            {
                gameObject.SetActive(false);
            }
        }
    }
}
