/*
 * Two public float fields and click, press and drag handlers that do nothing.
 */
using UnityEngine;

public class cDragUI : MonoBehaviour {
    public float _distance = 0;
    public float _delta = 0;
    void OnClick()
    {
    }
    void OnPress(bool press) 
    {
    }
    void OnDrag(Vector2 delta)
    {
    }
}
