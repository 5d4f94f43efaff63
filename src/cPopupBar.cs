/*
 * Holds the yes and no buttons of a bar popup.
 */
using UnityEngine;

public class cPopupBar : MonoBehaviour
{
    public UIButton _ButtonNo;
    public UIButton _ButtonYes;
}
