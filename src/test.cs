/*
 * Once per second, writes the active scene name and door number to t.txt under persistentDataPath,
 * reads the file back, and shows the first dash-separated field of its first line on an attached
 * Text.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class test : MonoBehaviour
{
    void Start()
    {
        StartCoroutine("_IE");
    }
    private IEnumerator _IE()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            string _savePath = Application.persistentDataPath + "/t.txt";
            if (!File.Exists(_savePath)) // 检查文件是否存在,不存在则创建
            {
                // Create returns an open stream, which must be closed before WriteAllLines opens
                // the file.
                File.Create(_savePath).Close();
            }
            string[] _SaveLines = { SceneManager.GetActiveScene().name, GameManager._gameManager.GetComponent<GameManager>()._doorNum.ToString() };
            File.WriteAllLines(_savePath, _SaveLines);
            string[] _lines = File.ReadAllLines(_savePath);
            string[][] _Linesdata = new string[_lines.Length][];
            for (int i = 0; i < _lines.Length; i++)
            {
                _Linesdata[i] = _lines[i].Split('-');
            }
            if (GetComponent<Text>() != null)
            {
                // The file always has two lines here, since both values were just written.
                if (_Linesdata.Length > 1)
                {
                    GetComponent<Text>().text = _Linesdata[0][0];
                }
            }
        }
    }
}
