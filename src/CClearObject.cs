/*
 * Holds an icon sprite, a count label and a check object set in the inspector.
 */
using UnityEngine;

public class cClearObject : MonoBehaviour
{
    public UISprite _icon;
    public UILabel _labelCount;
    public GameObject _objcheck;
}
