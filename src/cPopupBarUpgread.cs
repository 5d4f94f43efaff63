/*
 * Bar upgrade popup holding its labels and button; _Close removes the newest entry from the shared
 * back-key stack.
 */
using UnityEngine;
using _MyUtill;


public class cPopupBarUpgread : MonoBehaviour
{
    public UILabel _lavel;
    public UILabel _increment;
    public UILabel _gold;
    public UILabel _special;
    
    public UIButton _upgreadButton;
    public UILabel _upgread;

    public void _UpGread()
    {

        
    }
    public void _Close()
    {
        // When the stack is empty, _Close does nothing.
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
    }

}
