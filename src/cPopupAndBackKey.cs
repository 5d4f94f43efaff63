using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stack of the open popups of the scene; the top is the current popup.
/// </summary>
public class cPopupAndBackKey : MonoBehaviour
{
    public static cPopupAndBackKey _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cPopupAndBackKey)) as cPopupAndBackKey;
        }
        return _inst;
    }

    /// <summary>
    /// The back key closes the newest popup (a tutorial tip as its Close does) and ends the pause
    /// that an option popup set; with none open, the lobby rolls back what its place holds.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (_stackObject.Count >= 1)
            {
                Time.timeScale = 1f;
                cPopupTutorial tip = _stackObject.Peek().GetComponent<cPopupTutorial>();
                if (tip != null) tip._Close();
                else Destroy(_stackObject.Pop());
            }
            else if (cManagerMainScene._GetInst() != null)
            {
                cManagerMainScene._GetInst()._BackKeyRollBack();
            }
        }
    }

    /// <summary>
    /// Takes the popup out of the stack wherever it lies, since a popup opened from it may sit
    /// above it, then destroys it.
    /// </summary>
    public void _Close(GameObject popup)
    {
        List<GameObject> list = new List<GameObject>(_stackObject);
        list.Remove(popup);
        _stackObject.Clear();
        for (int i = list.Count - 1; i >= 0; i--)
        {
            _stackObject.Push(list[i]);
        }

        Destroy(popup);
    }

    public Stack<GameObject> _stackObject = new Stack<GameObject>();
    public GameObject _optionPopup;
    public GameObject _optionMiniPopup;

    private static cPopupAndBackKey _inst = null;
}
