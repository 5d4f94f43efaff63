// Stand-in for NGUI's UIButton: on a tap (the OnClick message) runs its onClick list while enabled; no colors.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    // The engine sends OnClick to every component of the tapped object, disabled ones included.
    private void OnClick()
    {
        if (enabled) EventDelegate.Execute(onClick);
    }
}
