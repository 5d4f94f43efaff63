/*
 * Registers this bar's touch collider with the main game, by bar type and in the shared collider
 * list. Without a main game, it just enables its BoxCollider2D.
 */
using UnityEngine;

public class cBarTouch : MonoBehaviour
{
    public cBarBase _bar;

    void Start()
    {
        if (cMainGame._GetInst() == null)
        {
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
            return;
        }
        if (_bar._type == BARTYPE.LEFT)
        {
            cMainGame._GetInst()._gameTouchManager._leftbartouch = this;
        }
        else if (_bar._type == BARTYPE.RIGHT)
        {
            cMainGame._GetInst()._gameTouchManager._rightbartouch = this;
        }
        cMainGame._GetInst()._TouchColliders.Add(gameObject.GetComponent<BoxCollider2D>());
    }
}
