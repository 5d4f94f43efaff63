/*
 * Component holding the label of a use button.
 */
using UnityEngine;

public class cUseButton : MonoBehaviour
{
    public UILabel _LableUse;
    private void OnClick()
    {
        
    }

    private void _UseSwap()
    {
       
    }
}
