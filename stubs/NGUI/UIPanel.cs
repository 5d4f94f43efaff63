// Stand-in for NGUI's UIPanel: holds its clip offset; no clipping or drawing.
using UnityEngine;

public class UIPanel : UIRect
{
    public Vector2 clipOffset;
}
