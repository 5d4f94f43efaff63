// Stand-in for NGUI's UI2DSprite: holds its Unity sprite; no rendering.
using UnityEngine;

public class UI2DSprite : UIBasicSprite
{
    public Sprite sprite2D;
}
